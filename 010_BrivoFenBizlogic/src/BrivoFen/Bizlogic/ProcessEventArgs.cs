using System;

namespace BrivoFen.Bizlogic
{
    /// <summary>A progress notice: the step, its message, the range and how it is shown.</summary>
    public class ProcessEventArgs : EventArgs
    {
        /// <summary>Where progress is shown: nowhere, in the main window's status bar, or in a progress window.</summary>
        public enum SowType
        {
            None,
            StatusBar,
            NewForm
        }

        public string StepInfo = "";
        public string Message = "";
        public int MaxVal;
        public int Percent;
        public SowType PorcessSowType;
    }
}
