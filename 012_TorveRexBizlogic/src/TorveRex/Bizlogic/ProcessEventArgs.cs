namespace TorveRex.Bizlogic
{
    /// <summary>A step of a long task, for the progress bars that follow TBContext's progress events.</summary>
    public class ProcessEventArgs
    {
        /// <summary>Normal: a bar of its own; Process: the bar of the window that started the task.</summary>
        public enum SowType
        {
            Normal,
            Process
        }

        public string Title;
        public int minVal;
        public int MaxVal = 100;
        public int CurrentVal;
        public SowType ShowType;
        /// <summary>The task may be cancelled from the bar.</summary>
        public bool CanCancel;
        /// <summary>The last step: the bar closes.</summary>
        public bool IsEnd;
    }
}
