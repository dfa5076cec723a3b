using System;
using System.Diagnostics;

namespace BrivoFen.Bizlogic.Common
{
    /// <summary>The start-up guard against inspecting the licence check.</summary>
    public static class AntiCheck
    {
        /// <summary>Ends the program at once when a debugger is attached.</summary>
        public static void Anti()
        {
            if (Debugger.IsAttached)
                Environment.Exit(0);
        }
    }
}
