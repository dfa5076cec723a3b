using System;

namespace BrivoFen.Bizlogic
{
    /// <summary>
    /// Marks a page or dialog of a UI plug-in DLL: with ReplaceBZB true it replaces the standard
    /// class of the same name, with false it is left out of the form list.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class, Inherited = true)]
    public class ZBUIAttribute : Attribute
    {
        public ZBUIAttribute(bool replaceBZB)
        {
            ReplaceBZB = replaceBZB;
        }

        public bool ReplaceBZB { get; private set; }
    }
}
