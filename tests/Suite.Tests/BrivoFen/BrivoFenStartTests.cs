using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using AlvorioWinLib.Common;
using BrivoFen;
using BrivoFen.Bizlogic;
using BrivoFen.Bizlogic.Common;
using BrivoFen.Bizlogic.Component;
using BSE.Windows.Forms;
using Xunit;
using static Suite.Tests.BrivoFen.BrivoFenFixture;

namespace Suite.Tests.BrivoFen
{
    // The start of the tender program (006): the start screen and its licence check, the main
    // window that opens behind the check, and the rules the start rests on.
    public class BrivoFenStartTests
    {
        [Fact]
        public void StartScreenEndsAtTheLicenceRefusal()
        {
            DialogResult result = DialogResult.None;
            List<string> dialogs = AnswerDialogs(() =>
            {
                using (var screen = new frmScreen(""))
                    result = screen.ShowDialog();
            });

            // The dongle stand-in finds no dongle and no trial date is shipped.
            Assert.Equal(new[] { "当前加密锁已过期,请联系客服!" }, dialogs);
            Assert.Equal(DialogResult.Cancel, result);
            Assert.True(GlobalCache.Instance.IsTrial);
            var mainForm = (Form)typeof(frmScreen).Assembly.GetType("BrivoFen.Program").GetField("MainForm", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null);
            Assert.False(mainForm.Visible);
        }

        [Fact]
        public void RegistrationOpensProjectFilesWithTheProgramAndHoldsAtTheNextStart()
        {
            // What /reginstall runs; Main skips it once IsReged finds the registration.
            Type program = typeof(frmScreen).Assembly.GetType("BrivoFen.Program");
            Func<string, object> call = name => program.GetMethod(name, BindingFlags.NonPublic | BindingFlags.Static).Invoke(null, null);
            // The keys are written before SHChangeNotify, whose library the tests' process does not map.
            try { call("Install"); }
            catch (TargetInvocationException) { }
            string command = (string)Microsoft.Win32.Registry.ClassesRoot.OpenSubKey(Frame_Config.GetConfigValueFromDB("AppIniRoute") + @"工程文件\shell\open\command").GetValue("");
            Assert.Equal(Application.ExecutablePath + " \"%1\"", command);
            Assert.True((bool)call("IsReged"));
        }

        [Fact]
        public void MainWindowBehindTheCheckCarriesTheMenus()
        {
            // What frmScreen_Shown does when the check passes.
            GlobalCache.Instance.Params = Frame_Config.InitParam();
            frmFrame frame = new frmFrame("");
            GlobalCache.Instance.MainFrom = frame;
            GlobalCache.Instance.UIList = InitFormList();
            List<string> dialogs = AnswerDialogs(() => { frame.Show(); Application.DoEvents(); });

            // Shown opens the new-project form of the form list.
            Assert.Equal(new[] { "[frmNewZB]" }, dialogs);
            Assert.Equal("BrivoFen招标文件编制工具V1.0 ", frame.Text);
            var menu = frame.MainMenuStrip;
            Assert.Equal(new[] { "文件", "编辑", "工具", "帮助" }, menu.Items.Cast<ToolStripItem>().Select(i => i.Text));
            var items = menu.Items.Cast<ToolStripMenuItem>().SelectMany(m => m.DropDownItems.Cast<ToolStripItem>()).ToList();
            Assert.Contains(items, i => i.Text == "历史投标文件");
            string[] codes = { "mkbgwj", "dkwj", "Open_History", "backfilelist", "save", "saveall", "sasa", "menu_zipzipfile", "closedy", "exit", "bjbg", "xjdy", "dyxxgl", "xjbd", "hyxx", "menu_checksoft", "menu_zmtset", "help", "submiterr", "menu_about" };
            Assert.Equal(codes.OrderBy(c => c), items.Where(i => i.Tag != null).Select(i => i.Name).OrderBy(c => c));
            // Without an open project its commands are off.
            Assert.True(items.Single(i => i.Name == "mkbgwj").Enabled);
            Assert.False(items.Single(i => i.Name == "save").Enabled);

            var toolbar = (ToolStrip)frame.Controls.Find("navToolLeft", false).Single();
            Assert.Equal(new[] { "mkbgwj", "dkwj", "save", "exit", "bjbg", "xjdy", "xjbd", "help" }, toolbar.Items.Cast<ToolStripItem>().Select(i => i.Name));
            var status = (StatusStrip)frame.Controls.Find("ucStatus", false).Single();
            Assert.Equal(new[] { "操作提示", "", "", "示例咨询服务机构" }, status.Items.Cast<ToolStripItem>().Select(i => i.Text));
            var panels = (XPanderPanelList)frame.Controls.Find("xpplMain", true).Single();
            Assert.Equal(new[] { "标书", "澄清和修改", "补遗文件" }, panels.Controls.Cast<Control>().Select(c => c.Text));
            frame.Hide();
            frame.Dispose();
        }

        [Fact]
        public void FormListTakesZBUIReplacementsAndLeavesOutTheRest()
        {
            Action remove = WriteUiDll(
                ("Std", "frmA", typeof(BaseForm), null),
                ("Std", "frmB", typeof(BaseForm), true),
                ("Variant", "frmA", typeof(BaseForm), true),
                ("Variant", "frmB", typeof(BaseForm), null),
                ("Variant", "frmC", typeof(BaseForm), false),
                ("Variant", "Runner", typeof(IRunner), null),
                ("Variant", "frmPlain", typeof(Form), null));
            Dictionary<string, Type> list;
            try { list = InitFormList(); }
            finally { remove(); }

            Assert.Equal("Variant.frmA", list["frmA"].FullName);
            Assert.Equal("Std.frmB", list["frmB"].FullName);
            Assert.False(list.ContainsKey("frmC"));
            Assert.True(list.ContainsKey("Runner"));
            Assert.False(list.ContainsKey("frmPlain"));
        }

        [Fact]
        public void IsBaseOfTypeFollowsBaseClassesAndInterfaces()
        {
            Assert.True(frmScreen.IsBaseOfType(typeof(frmProcess), typeof(BaseForm)));
            Assert.False(frmScreen.IsBaseOfType(typeof(frmScreen), typeof(BaseForm)));
            Assert.True(frmScreen.IsBaseOfType(typeof(frmFrame), typeof(System.ComponentModel.IComponent)));
        }

        [Fact]
        public void DealExceptionRoutesTheToolExceptions()
        {
            MethodInfo deal = typeof(frmScreen).Assembly.GetType("BrivoFen.Program").GetMethod("DealException", BindingFlags.NonPublic | BindingFlags.Static);
            Func<Exception, List<string>> run = ex => AnswerDialogs(() =>
            {
                try { deal.Invoke(null, new object[] { ex }); }
                catch (TargetInvocationException) { }
            });

            Assert.Equal(new[] { "ignored" }, run(new EpToolException("ignored", EpToolException.ExceptionType.IgnoreError)));
            Assert.Equal(new[] { "no key", "[InstallDriver]" }, run(new EpToolException("no key", EpToolException.ExceptionType.NoRegister)));
            Assert.Equal(new[] { "user" }, run(new EpToolException("user", EpToolException.ExceptionType.User)));
            // Any other error goes to the error report, which takes its icon from the main window.
            typeof(frmScreen).Assembly.GetType("BrivoFen.Program").GetField("MainForm", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, new frmFrame(""));
            Exception other;
            try { throw new InvalidOperationException("other"); }
            catch (Exception ex) { other = ex; }
            Assert.Equal(new[] { "[ErrorSender]" }, run(other));
        }
    }
}
