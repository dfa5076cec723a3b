using System.Windows.Forms;

namespace AlvorioWinLib.Common
{
    /// <summary>
    /// The library's message boxes: one caption and icon per kind of message. The questions return
    /// true when the user agrees (OK, Yes).
    /// </summary>
    public static class MsgBox
    {
        public static void ShowInformation(string msg)
        {
            MessageBox.Show(msg, "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        public static void ShowWarning(string msg)
        {
            MessageBox.Show(msg, "警告", MessageBoxButtons.OK, MessageBoxIcon.Warning);
        }

        public static void ShowError(string msg)
        {
            MessageBox.Show(msg, "错误", MessageBoxButtons.OK, MessageBoxIcon.Error);
        }

        public static bool ShowQuestion(string msg)
        {
            return MessageBox.Show(msg, "询问", MessageBoxButtons.OKCancel, MessageBoxIcon.Question) == DialogResult.OK;
        }

        public static bool ShowQuestionOKCancel(string msg)
        {
            return MessageBox.Show(msg, "询问", MessageBoxButtons.OKCancel, MessageBoxIcon.Question) == DialogResult.OK;
        }

        public static bool ShowQuestionYesNo(string msg)
        {
            return MessageBox.Show(msg, "询问", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes;
        }
    }
}
