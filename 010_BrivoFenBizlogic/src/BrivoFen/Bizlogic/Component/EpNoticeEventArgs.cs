using System;

namespace BrivoFen.Bizlogic.Component
{
    /// <summary>A change notice: whether the project has unsaved changes, and what changed.</summary>
    public class EpNoticeEventArgs : EventArgs
    {
        public EpNoticeEventArgs(bool needSave)
            : this(needSave, "")
        {
        }

        public EpNoticeEventArgs(bool needSave, string changeCode)
        {
            NeedSave = needSave;
            ChangeCode = changeCode;
        }

        public bool NeedSave { get; private set; }

        public string ChangeCode { get; private set; }
    }
}
