using System;

namespace BrivoFen.Bizlogic
{
    /// <summary>A progress notice: the step, its message, the range and how it is shown.</summary>
    public class ProcessEventArgs : EventArgs
    {
        /// <summary>
        /// Where progress is shown: nowhere, in the main window's status bar, or in a progress
        /// window. The main window shows no other kind (ProgressBar, ProcessText, Execute).
        /// </summary>
        public enum SowType
        {
            None,
            StatusBar,
            NewForm,
            ProgressBar,
            ProcessText,
            Execute,
            BarVisable,
            Normal,
            StepProgressBar,
            TEXT,
            /// <summary>A page filling in its saved data.</summary>
            Backfill,
            Null,
            /// <summary>The variant's names: a percentage shown, a timed notice.</summary>
            Percent,
            TimerSow,
            正常结束,
            /// <summary>A step of a long job (the final file's conversions).</summary>
            ShowProcess,
            /// <summary>A job's progress up to its maximum (the ceiling-price filing).</summary>
            ProgressMax,
            /// <summary>A page's own progress while it initialises (shown nowhere by the main window).</summary>
            InitializationMeters,
            /// <summary>The variant's new-project form's progress (shown nowhere by the main window).</summary>
            EndTimeUI,
            FrmMainFileProcess,
            /// <summary>The variant's names (004): a notice in minutes, none shown, text only.</summary>
            MinutesStyle,
            NonVisual,
            OnlyText
        }

        public string StepInfo = "";
        public string Message = "";
        public int MaxVal;
        public int Percent;
        public SowType PorcessSowType;
    }
}
