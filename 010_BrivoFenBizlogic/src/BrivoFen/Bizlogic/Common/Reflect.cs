using System;
using System.IO;
using System.Reflection;

namespace BrivoFen.Bizlogic.Common
{
    /// <summary>Creating a module's object from its assembly and class name.</summary>
    public static class Reflect
    {
        /// <summary>
        /// An instance of fullClassName from the assembly (a file name in the program's folder,
        /// ".dll" added when missing), made with the constructor that takes args.
        /// </summary>
        public static object GetFormObject(string assemblyName, string fullClassName, object[] args)
        {
            string file = assemblyName.EndsWith(".dll", StringComparison.OrdinalIgnoreCase) || assemblyName.EndsWith(".exe", StringComparison.OrdinalIgnoreCase)
                ? assemblyName : assemblyName + ".dll";
            Assembly assembly = Assembly.LoadFrom(Path.Combine(FileOpi.GetCurrentDir(), file));
            return Activator.CreateInstance(assembly.GetType(fullClassName, true), args);
        }
    }
}
