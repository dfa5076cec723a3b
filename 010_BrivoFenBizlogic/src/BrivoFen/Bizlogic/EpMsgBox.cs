using AlvorioWinLib.Common;

namespace BrivoFen.Bizlogic
{
    /// <summary>The tender program's message boxes, shown through the window library's.</summary>
    public static partial class EpMsgBox
    {
        public static void ShowInformation(this string msg)
        {
            MsgBox.ShowInformation(msg);
        }

        public static void ShowWarning(string msg)
        {
            MsgBox.ShowWarning(msg);
        }

        public static void ShowError(string msg)
        {
            MsgBox.ShowError(msg);
        }

        public static bool ShowQuestionOKCancel(string msg)
        {
            return MsgBox.ShowQuestionOKCancel(msg);
        }

        public static bool ShowQuestionYesNo(string msg)
        {
            return MsgBox.ShowQuestionYesNo(msg);
        }

        /// <summary>A yes/no question; true for yes.</summary>
        public static bool ShowQuestion(string msg)
        {
            return MsgBox.ShowQuestionYesNo(msg);
        }
    }
}
