using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Reflection.Emit;
using System.Windows.Forms;
using BrivoFen.Bizlogic;
using BrivoFen.Bizlogic.Component;

namespace Suite.Tests.BrivoFen
{
    static class BrivoFenFixture
    {
        public const BindingFlags Any = BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance;

        /// <summary>A field of obj's type or of a base type; null when there is none.</summary>
        public static object Field(object obj, string name)
        {
            for (Type t = obj.GetType(); t != null; t = t.BaseType)
            {
                FieldInfo field = t.GetField(name, Any);
                if (field != null) return field.GetValue(obj);
            }
            return null;
        }

        /// <summary>Calls the method as the form itself would, throwing what it throws.</summary>
        public static object Call(object obj, string method, params object[] args)
        {
            try { return obj.GetType().GetMethod(method, Any).Invoke(obj, args); }
            catch (TargetInvocationException ex) { throw ex.InnerException; }
        }

        public static IEnumerable<Control> Descendants(Control parent)
        {
            foreach (Control c in parent.Controls)
            {
                yield return c;
                foreach (Control d in Descendants(c))
                    yield return d;
            }
        }

        /// <summary>Answers Mono's file dialog with the path (typed into its name box, then its OK button).</summary>
        public static void Answer(Form dialog, string path)
        {
            List<Control> all = Descendants(dialog).ToList();
            all.OfType<ComboBox>().First(c => c.DropDownStyle == ComboBoxStyle.DropDown).Text = path;
            all.OfType<Button>().First(b => new[] { "Open", "Save", "打开", "保存" }.Contains(b.Text)).PerformClick();
        }
        /// <summary>
        /// Under Mono, in the test runner's AppDomain, the first use of the web services
        /// configuration (a SOAP proxy such as UpdateZBTemplate) puts the web configuration system
        /// in place of this domain's, and appSettings read empty from then on (no menu bar). The
        /// program's own domain keeps its settings. Here it happens once, and is undone.
        /// </summary>
        static BrivoFenFixture()
        {
            FieldInfo system = typeof(System.Configuration.ConfigurationManager).GetField("configSystem", BindingFlags.NonPublic | BindingFlags.Static);
            object own = system.GetValue(null);
            System.Web.Services.Configuration.WebServicesSection.Current.ToString();
            system.SetValue(null, own);
        }

        /// <summary>
        /// Runs action while answering the modal windows it opens other than the start screen:
        /// message boxes get OK, other windows Cancel. Returns "text" of each message box and
        /// "[Type]" of each other window.
        /// </summary>
        public static List<string> AnswerDialogs(Action action)
        {
            var seen = new List<string>();
            var handled = new HashSet<Form>();
            var timer = new Timer { Interval = 100 };
            timer.Tick += (s, e) =>
            {
                foreach (Form f in Application.OpenForms.Cast<Form>().ToList())
                {
                    if (!f.Visible || !f.Modal || f is global::BrivoFen.frmScreen || !handled.Add(f)) continue;
                    FieldInfo text = f.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance);
                    seen.Add(text != null ? (string)text.GetValue(f) : "[" + f.GetType().Name + "]");
                    f.DialogResult = text != null ? DialogResult.OK : DialogResult.Cancel;
                }
            };
            timer.Start();
            try { action(); }
            finally { timer.Dispose(); }
            return seen;
        }

        /// <summary>
        /// A UI plug-in DLL in the program's UI folder (deleted by the returned action): classes
        /// (namespace, name, base type, [ZBUI] value or null), in this order.
        /// </summary>
        public static Action WriteUiDll(params (string ns, string name, Type baseType, bool? zbui)[] types)
        {
            string file = "Fixture" + Guid.NewGuid().ToString("N") + ".dll";
            Directory.CreateDirectory(FileOpi.GetUiDir());
            Action removeZtb = EnsureZtbBiz();
            var asm = AppDomain.CurrentDomain.DefineDynamicAssembly(new AssemblyName(Path.GetFileNameWithoutExtension(file)), AssemblyBuilderAccess.Save, FileOpi.GetUiDir());
            var module = asm.DefineDynamicModule(file, file);
            foreach (var t in types)
            {
                bool runner = t.baseType == typeof(IRunner);
                TypeBuilder tb = module.DefineType(t.ns + "." + t.name, TypeAttributes.Public, runner ? typeof(object) : t.baseType);
                tb.DefineDefaultConstructor(MethodAttributes.Public);
                if (runner)
                {
                    tb.AddInterfaceImplementation(typeof(IRunner));
                    MethodBuilder run = tb.DefineMethod("RunModule", MethodAttributes.Public | MethodAttributes.Virtual | MethodAttributes.Final | MethodAttributes.HideBySig | MethodAttributes.NewSlot, typeof(void), Type.EmptyTypes);
                    run.GetILGenerator().Emit(OpCodes.Ret);
                }
                if (t.zbui.HasValue)
                    tb.SetCustomAttribute(new CustomAttributeBuilder(typeof(ZBUIAttribute).GetConstructor(new[] { typeof(bool) }), new object[] { t.zbui.Value }));
                tb.CreateType();
            }
            asm.Save(file);
            return () => { File.Delete(Path.Combine(FileOpi.GetUiDir(), file)); removeZtb(); };
        }

        /// <summary>frmScreen.InitFormList reads ZTBBiz.dll (the standard pages); until it is built, an empty one stands in.</summary>
        static Action EnsureZtbBiz()
        {
            string path = Path.Combine(FileOpi.GetCurrentDir(), "ZTBBiz.dll");
            if (File.Exists(path))
                return () => { };
            var asm = AppDomain.CurrentDomain.DefineDynamicAssembly(new AssemblyName("ZTBBiz"), AssemblyBuilderAccess.Save, FileOpi.GetCurrentDir());
            asm.DefineDynamicModule("ZTBBiz.dll", "ZTBBiz.dll");
            asm.Save("ZTBBiz.dll");
            return () => File.Delete(path);
        }

        /// <summary>frmScreen.InitFormList, as frmScreen_Shown runs it (with the UI folder the setup makes).</summary>
        public static Dictionary<string, Type> InitFormList()
        {
            Directory.CreateDirectory(FileOpi.GetUiDir());
            using (var screen = new global::BrivoFen.frmScreen(""))
                return (Dictionary<string, Type>)typeof(global::BrivoFen.frmScreen).GetMethod("InitFormList", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(screen, null);
        }
    }
}
