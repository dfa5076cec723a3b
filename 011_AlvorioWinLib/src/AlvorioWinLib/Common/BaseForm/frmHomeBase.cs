using System;
using System.Collections.Generic;
using System.Drawing;
using System.Resources;
using System.Windows.Forms;
using System.Linq;
using System.Xml;
using AlvorioWinLib.Common.Entity;

namespace AlvorioWinLib.Common.BaseForm
{
    /// <summary>
    /// The main-window base: a menu bar and a toolbar built from the program's menu XML, and a
    /// status bar. Every menu or toolbar item stands for one module (EpModule); choosing it calls
    /// OpenFormByModuleCode, which hands the module to the program's OpenCustomForm.
    /// The menu XML is the string "MenuBarXml" of the resource class named by the appSetting
    /// "MenuBarResource"; its item images come from the same resources:
    /// &lt;MenuBar&gt;&lt;Menu Name=".."&gt;&lt;Module Code=".." Name=".." Image=".." ToolBar="true"
    /// Assembly=".." Class=".."/&gt;&lt;Separator/&gt;&lt;/Menu&gt;&lt;/MenuBar&gt;. A Module without
    /// a Code is a submenu that the program fills itself.
    /// </summary>
    public class frmHomeBase : Form
    {
        protected MenuStrip ucMainMenu;
        protected ToolStrip navToolLeft;
        protected StatusStrip ucStatus;

        private readonly Dictionary<string, EpModule> modules = new Dictionary<string, EpModule>();

        public frmHomeBase()
        {
            ucMainMenu = new MenuStrip();
            navToolLeft = new ToolStrip();
            ucStatus = new StatusStrip();
            SuspendLayout();
            ucMainMenu.Name = "ucMainMenu";
            ucMainMenu.Dock = DockStyle.Top;
            navToolLeft.Name = "navToolLeft";
            navToolLeft.Dock = DockStyle.Top;
            navToolLeft.GripStyle = ToolStripGripStyle.Hidden;
            navToolLeft.ImageScalingSize = new Size(32, 32);
            ucStatus.Name = "ucStatus";
            ucStatus.Dock = DockStyle.Bottom;
            Controls.Add(navToolLeft);
            Controls.Add(ucMainMenu);
            Controls.Add(ucStatus);
            MainMenuStrip = ucMainMenu;
            ResumeLayout(false);
            LoadMenuBar();
        }

        /// <summary>Builds the menu bar and the toolbar from the configured menu XML.</summary>
        private void LoadMenuBar()
        {
            string resourceClass = AppSetting.ConfigGetValue("MenuBarResource");
            if (string.IsNullOrEmpty(resourceClass))
                return;
            ResourceManager rm = new ResourceManager(Type.GetType(resourceClass, true));
            XmlDocument doc = new XmlDocument();
            doc.LoadXml(rm.GetString("MenuBarXml"));
            foreach (XmlElement menu in doc.DocumentElement.SelectNodes("Menu"))
            {
                ToolStripMenuItem top = new ToolStripMenuItem(menu.GetAttribute("Name"));
                foreach (XmlElement node in menu.ChildNodes.OfType<XmlElement>())
                {
                    if (node.Name == "Separator")
                    {
                        top.DropDownItems.Add(new ToolStripSeparator());
                        continue;
                    }
                    EpModule module = new EpModule();
                    module.ModuleCode = node.GetAttribute("Code");
                    module.ModuleName = node.GetAttribute("Name");
                    module.AssemblyName_Form = node.GetAttribute("Assembly");
                    module.FullClassName_Form = node.GetAttribute("Class");
                    Image image = node.HasAttribute("Image") ? rm.GetObject(node.GetAttribute("Image")) as Image : null;
                    ToolStripMenuItem item = new ToolStripMenuItem(module.ModuleName, image);
                    top.DropDownItems.Add(item);
                    if (module.ModuleCode == "")
                        continue;
                    modules[module.ModuleCode] = module;
                    item.Name = module.ModuleCode;
                    item.Tag = module;
                    item.Click += ModuleItem_Click;
                    if (node.GetAttribute("ToolBar") == "true")
                    {
                        ToolStripButton button = new ToolStripButton(module.ModuleName, image);
                        button.Name = module.ModuleCode;
                        button.Tag = module;
                        button.TextImageRelation = TextImageRelation.ImageAboveText;
                        button.Click += ModuleItem_Click;
                        navToolLeft.Items.Add(button);
                    }
                }
                ucMainMenu.Items.Add(top);
            }
        }

        private void ModuleItem_Click(object sender, EventArgs e)
        {
            OpenFormByModuleCode(((EpModule)((ToolStripItem)sender).Tag).ModuleCode, null);
        }

        /// <summary>Opens the module of the code; an unknown code reaches OpenCustomForm as null.</summary>
        public void OpenFormByModuleCode(string moduleCode, object[] args)
        {
            EpModule module;
            modules.TryGetValue(moduleCode ?? "", out module);
            OpenCustomForm(module, args);
        }

        /// <summary>Opens one module; the program decides what each module code does.</summary>
        public virtual void OpenCustomForm(EpModule moduleItem, object[] args)
        {
        }

        /// <summary>Runs when the main window loads, before it is first shown.</summary>
        protected virtual void InitApp_OnHomePage()
        {
        }

        /// <summary>Checks for a newer version of the program; ShowDialog asks for a visible check.</summary>
        protected virtual void SoftUpdate(bool ShowDialog)
        {
        }

        protected override void OnLoad(EventArgs e)
        {
            InitApp_OnHomePage();
            base.OnLoad(e);
        }

        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);
            SoftUpdate(false);
        }
    }
}
