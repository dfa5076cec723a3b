using AlvorioWinLib.Common;

namespace BrivoFen.Bizlogic
{
    public static partial class EpMsgBox
    {
        /// <summary>Asks the question; true when the user agrees.</summary>
        public static bool ShowQuestion(string msg)
        {
            return MsgBox.ShowQuestion(msg);
        }
    }
}
