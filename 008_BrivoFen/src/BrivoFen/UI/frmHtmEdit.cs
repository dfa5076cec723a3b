/*
 * Hosts an HTML form page in an embedded WebBrowser, fills its fields, and saves them back to the
 * attachment table as XML. Navigation starts from param["NavUri"] in frmHtmEdit_Shown or
 * RefreshPage. When the top document finishes loading, wbMain_Completed applies template defaults
 * through InitExistedData, SetCtlValue and SetValue, then overlays any saved snapshot with
 * AutoFillForm, runs page scripts and sets isLoadComplete. SaveEpForm serializes the page with
 * GetFormData and writes it only when it differs from the stored row, and CloseEpForm saves before
 * detaching the browser. Only elements whose id starts with "Alvorio_Ctl_" take part, and a radio
 * or checkbox value is the text of the node that follows it.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Printing;
using System.Drawing.Drawing2D;
using System.IO;
using System.Windows.Forms;
using System.Xml;
using BrivoFen.Bizlogic;
using BrivoFen.Bizlogic.Component;
using System.Runtime.InteropServices;
using BrivoFen.UI.Properties;
using BrivoFen.Bizlogic.Logic;
using BrivoFen.Bizlogic.Model;
using BrivoFen.Bizlogic.AccessDAL;
namespace BrivoFen.UI
{
    /// <summary>
    /// Together with ObjectForScripting in the constructor, this lets page script call the form's
    /// public members, such as EditrichTxt, through window.external.
    /// </summary>
    [ComVisibleAttribute(true)]
    public class frmHtmEdit : BrivoFen.Bizlogic.Component.BaseForm
    {
        /// <summary>
        /// Backing field for NavUri, and public itself. frmHtmEdit_Shown and RefreshPage overwrite
        /// it from param["NavUri"] when that key exists; otherwise the value already assigned
        /// stays.
        /// </summary>
        public Uri _NavUri;
        //增加变量，表示是否将表单对象加载完毕
        protected bool isLoadComplete = false;
        private System.ComponentModel.IContainer components = null;
        protected System.Windows.Forms.WebBrowser wbMain;
        /// <summary>
        /// InitializeComponent must run first because it creates wbMain and wires its events; only
        /// then can the form be handed to the browser as the scripting object.
        /// </summary>
        public frmHtmEdit()
        {
            InitializeComponent();
            wbMain.ObjectForScripting = this;
        }

        public Uri NavUri
        {
            get { return _NavUri; }
            set
            {
                _NavUri = value;
            }
        }

        /// <summary>
        /// Only starts navigation; assigning Url returns at once, and all filling happens later in
        /// wbMain_Completed.
        /// </summary>
        protected virtual void frmHtmEdit_Shown(object sender, EventArgs e)
        {
            if (param.ContainsKey("NavUri"))
                _NavUri = (Uri)param["NavUri"];
            wbMain.Url = NavUri;
        }

        /// <summary>
        /// Doubles each single quote so the value can sit inside a '...' literal, e.g. "a'b"
        /// becomes "a''b"; null becomes an empty string.
        /// </summary>
        private static string EscapeSql(string value)
        {
            return value == null ? "" : value.Replace("'", "''");
        }

        /// <summary>
        /// Fills the page in a fixed order: template defaults first, then saved values, then page
        /// scripts. Saved values therefore overwrite defaults for the same element id.
        /// </summary>
        public virtual void wbMain_Completed(object sender, WebBrowserDocumentCompletedEventArgs e)
        {
            // DocumentCompleted also fires for each frame. Requiring Complete and a URL equal to
            // the browser's own keeps only the top document's event, so filling runs once per
            // navigation.
            if (wbMain.ReadyState != WebBrowserReadyState.Complete || e.Url.ToString() != wbMain.Url.ToString())
                return;

            ShowOpaqueLayer(pnlMain, 125, true);
            GlobalCache.Instance.OnInitProcessBar("", "回填数据...", 100, 20, ProcessEventArgs.SowType.Backfill);
            //1.初始化可编辑内容
            InitExistedData();
            //2.初始化已保存数据
            string tempClientTye = Convert.ToString(param["ClientTye"]);
            // SaveEpForm builds the same condition, so loading and saving address the same row for
            // this ClientGuid and ClientType.
            string condition = "ClientGuid='" + EscapeSql(ClientGuid) + "' and ClientType='" + EscapeSql(tempClientTye) + "'";
            DB_ZHGL_AttachInfo_YeWu attchill = new DB_ZHGL_AttachInfo_YeWu();
            System.Data.DataView list = attchill.Select(condition);
            // When no row matches, no content is read and the defaults from step 1 remain.
            if (list.Count > 0)//如果查到正文   则返填正文
            {
                byte[] pFormData = attchill.GetContentByClientGuidClientType(ClientGuid, tempClientTye);
                // Runs after InitExistedData, so stored values replace template defaults on the
                // same elements.
                AutoFillForm(pFormData);

            }
            
            //3.加载js
            wbMain.Document.InvokeScript("InitializeWord");
            // The scripts run only after every field is set; isLoadComplete is set right after
            // them, which releases the wait loop in RefreshPage.
            wbMain.Document.InvokeScript("unLock");
            //加载完毕，将状态设置为true
            isLoadComplete = true;
            GlobalCache.Instance.FireProcessEnd();
            HideOpaqueLayer();
        }
        /// <summary>
        /// Reads the first row's Content from View_WSCE_BiderTable in the current template as an
        /// XML configuration. For each "control" child whose type is "select" or "text", it looks
        /// up the sysfield in BSTool.GetInitFormData's dictionary and writes the value into the
        /// page.
        /// </summary>
        protected virtual void InitExistedData()
        {
            Dictionary<string, string> initData = BSTool.GetInitFormData();
            //获取模板文件
            byte[] bytes = GlobalCache.Instance.CurTemplate.dsTemplate.Tables["View_WSCE_BiderTable"].DefaultView[0]["Content"] as byte[];
            // The as-cast yields null for a database null, so missing content and an empty array
            // both skip filling.
            if (bytes == null || bytes.Length == 0)
                return;
            XmlDocument xmlDoc = new XmlDocument(); 
            xmlDoc.Load(new MemoryStream(bytes));
            //填充可编辑控件
            foreach (XmlNode node in xmlDoc.ChildNodes[0])
            {
                // Children not named "control" are ignored.
                if (node.Name == "control")
                {
                    if (node.Attributes["type"].Value == "select" || node.Attributes["type"].Value == "text")
                    {
                        // A missing sysfield or id attribute, or a failure inside SetValue, is
                        // logged, and the loop goes on with the next control.
                        try
                        {
                            //fill text
                            SetCtlValue(node.Attributes["sysfield"].Value, node.Attributes["id"].Value, initData);
                        }
                        catch (System.Exception ex)//系统内置字段,但是程序并不提供相应的值
                        {
                            GlobalCache.Instance.Log.Error("配置文件有可能配置了正文中有程序不能回填的系统属性值", ex);
                        }
                    }
                }
            }
        }
        /// <summary>
        /// A sysfield absent from initData leaves the element untouched. Otherwise config id "Name"
        /// targets page element "Alvorio_Ctl_Name".
        /// </summary>
        protected virtual void SetCtlValue(string sysFieldName, string Ctlid, Dictionary<string, string> initData)
        {
            if (initData.ContainsKey(sysFieldName))
            {
                // Template control ids carry the "Alvorio_Ctl_" prefix in the page.
                SetValue("Alvorio_Ctl_" + Ctlid, initData[sysFieldName]);
            }
        }
        /// <summary>
        /// Expects XML in the shape GetFormData writes. Each control's id is already the full page
        /// id with its prefix, and ids no longer found in the page are skipped.
        /// </summary>
        public virtual void AutoFillForm(byte[] formData)
        {
            XmlDocument xmlDoc = new XmlDocument();
            xmlDoc.Load(new MemoryStream(formData));
            // Index 1 is the root element because WriteStartDocument in GetFormData puts the XML
            // declaration at index 0.
            foreach (XmlNode node in xmlDoc.ChildNodes[1].ChildNodes)
            {
                HtmlElement element = wbMain.Document.GetElementById(node.Attributes["id"].Value);
                if (element == null)//as xml delete some user-inputed element in html,but ignore to verison compitable, return here
                    continue;
                // Text inputs and spans get the stored value as a value attribute. Radio buttons
                // and checkboxes get checked only when stored checked is "True". For a select, the
                // first option with an equal value is marked selected.
                switch (element.TagName.ToLower())
                {
                    case "input":
                        switch (element.GetAttribute("type").ToLower())
                        {
                            case "text":
                                element.SetAttribute("value", node.Attributes["value"].Value);
                                // For a "TC" text field, the element whose id has "TC" replaced by
                                // "HBMC" gets the same value as inner HTML, e.g. "Alvorio_Ctl_TC1"
                                // maps to "Alvorio_Ctl_HBMC1". Replace changes every occurrence of
                                // "TC" in the id.
                                if (element.GetAttribute("sysfield") == "TC")
                                {
                                    string hbmctlid = node.Attributes["id"].Value.Replace("TC", "HBMC");
                                    HtmlElement hbmel =wbMain.Document.GetElementById(hbmctlid);
                                    if (hbmel!=null)
                                    {
                                        hbmel.InnerHtml = node.Attributes["value"].Value;
                                    }
                                }
                                
                                break;
                            case "radio":
                            case "checkbox":
                                // Only ever sets checked; a stored "False" leaves the element as
                                // it was, including any default applied by InitExistedData.
                                if (node.Attributes["checked"].Value == "True")
                                    element.SetAttribute("checked", "checked");
                                break;
                        }
                        break;
                    case "select":
                        foreach (HtmlElement childElement in element.Children)
                        {
                            if (childElement.TagName.ToLower() == "option" && node.Attributes["value"].Value == childElement.GetAttribute("value"))
                            {
                                childElement.SetAttribute("selected", "selected");
                                break;
                            }
                        }
                        break;
                    case "span":
                        // Span values live in a value attribute rather than in text; GetFormData
                        // and CheckRequired read the same attribute.
                        element.SetAttribute("value", node.Attributes["value"].Value);
                        break;

                    default:
                        break;
                }
            }
        }

        /// <summary>
        /// Applies one default value by element id, and does nothing if the id is not in the page.
        /// Radio buttons and checkboxes match on the text of the following sibling, not on their
        /// value attribute: a checkbox followed by a label "Yes" is checked when Value is "Yes".
        /// </summary>
        protected void SetValue(string ID,string Value)
        {
            HtmlElement element = wbMain.Document.GetElementById(ID);
            if (element != null)
            {
                switch (element.TagName.ToLower())
                {
                    case "input":
                        switch (element.GetAttribute("type").ToLower())
                        {
                            case "text":
                                element.SetAttribute("value", Value);
                                break;
                            case "radio":
                            case "checkbox":
                                if (element.NextSibling != null && Value == element.NextSibling.InnerText)
                                    element.SetAttribute("checked", "checked");
                                break;
                        }
                        break;
                    case "select":
                        foreach (HtmlElement childElement in element.Children)
                        {
                            // There is no break here, so every option whose value equals Value is
                            // marked selected.
                            if (childElement.TagName.ToLower() == "option" && Value == childElement.GetAttribute("value"))
                            {
                                childElement.SetAttribute("selected", "selected");
                            }
                        }
                        break;
                    case "span":
                        element.SetAttribute("value", Value);
                        break;
                    // A div acts as a group: each nested input whose next sibling's text equals
                    // Value is checked.
                    case "div":
                        foreach (HtmlElement inputElement in element.GetElementsByTagName("input"))
                        {
                            if (inputElement.TagName.ToLower() == "input" && inputElement.NextSibling != null && Value == inputElement.NextSibling.InnerText)
                            {
                                inputElement.SetAttribute("checked", "True");
                            }
                        }
                        break;
                    default:
                        break;
                }
            }
        }
        /// <summary>
        /// Builds a "root" element with one "control" child per prefixed element, in this order:
        /// text, radio and checkbox inputs, then selects, then spans. Radio and checkbox entries
        /// also carry a checked attribute. The caller owns the returned stream.
        /// </summary>
        public virtual MemoryStream GetFormData()
        {
            XmlWriterSettings settings = new XmlWriterSettings();
            settings.Indent = true;
            settings.IndentChars = "  ";
            settings.Encoding = System.Text.Encoding.UTF8;

            MemoryStream ms = new MemoryStream();
            XmlWriter writer = XmlWriter.Create(ms);
            writer.WriteStartDocument();
            writer.WriteStartElement("root");

            //保存input
            foreach (HtmlElement element in wbMain.Document.GetElementsByTagName("INPUT"))
            {
                //控件ID不为空，且用户定义的ID，系统内置ID以Epoint_Ctl_开头
                if (element.Id != null && element.Id.IndexOf("Alvorio_Ctl_") == 0)
                {
                    // Other input types, such as hidden or button, are not saved.
                    switch (element.GetAttribute("type").ToLower())
                    {
                        case "text":
                            writer.WriteStartElement("control");
                            writer.WriteAttributeString("id", element.Id);
                            writer.WriteAttributeString("value", element.GetAttribute("value"));
                            writer.WriteEndElement();
                            break;
                        case "radio":
                        case "checkbox":
                            //保存下一个兄弟节点的值
                            writer.WriteStartElement("control");
                            writer.WriteAttributeString("id", element.Id);
                            string nextSiblingElementValue = "";
                            try
                            {
                                // The label text after a radio or checkbox is stored as its value;
                                // if the sibling lookup throws, an empty value is written instead
                                // of aborting the save.
                                nextSiblingElementValue = element.NextSibling == null ? "" : element.NextSibling.InnerText;
                            }
                            catch { }
                            writer.WriteAttributeString("value", nextSiblingElementValue);
                            // Written as GetAttribute returns it; AutoFillForm compares it with
                            // "True".
                            writer.WriteAttributeString("checked", element.GetAttribute("checked"));
                            writer.WriteEndElement();
                            break;
                    }
                }
            }
            //保存select
            foreach (HtmlElement element in wbMain.Document.GetElementsByTagName("SELECT"))
            {
                if (element.Id != null && element.Id.IndexOf("Alvorio_Ctl_") == 0)
                {
                    foreach (HtmlElement childElement in element.Children)
                    {
                        // Only the first selected option of each select is saved; a select with
                        // none selected produces no control.
                        if (childElement.TagName.ToLower() == "option" && childElement.GetAttribute("selected") == "True")
                        {
                            writer.WriteStartElement("control");
                            writer.WriteAttributeString("id", element.Id);
                            writer.WriteAttributeString("value", childElement.GetAttribute("value"));
                            writer.WriteEndElement();
                            break;
                        }
                    }
                }
            }
            //保存span
            foreach (HtmlElement element in wbMain.Document.GetElementsByTagName("SPAN"))
            {
                // Every prefixed span is saved, even one with an empty value.
                if (element.Id != null && element.Id.IndexOf("Alvorio_Ctl_") == 0)
                {
                        writer.WriteStartElement("control");
                        writer.WriteAttributeString("id", element.Id);
                        writer.WriteAttributeString("value", element.GetAttribute("value"));
                        writer.WriteEndElement();
                    
                }
            }
            writer.WriteEndElement();
            writer.WriteEndDocument();
            writer.Flush();
            writer.Close();

            // XmlWriter.Create(Stream) leaves the stream open after Close, and rewinding lets the
            // caller read from the start.
            ms.Position = 0;
            return ms;
        }

        /// <summary>
        /// Returns an empty string when no document is loaded. Otherwise the body's outer HTML
        /// follows Resources.CommonHTMLHead, so the loaded page's own head is not included.
        /// </summary>
        public string GetHTML()
        {
            if (wbMain.Document == null)
                return "";

            return Resources.CommonHTMLHead + wbMain.Document.Body.OuterHtml;
        }

        /// <summary>
        /// An empty prefixed text input or span counts as missing only when its next sibling is a
        /// label whose text is exactly "*". That label is revealed by removing "display:none" from
        /// its lowercased style, and the method returns false if any field was missing.
        /// </summary>
        protected bool CheckRequired()
        {
            bool result = true;

            //必填检查
            foreach (HtmlElement element in wbMain.Document.GetElementsByTagName("INPUT"))
            {
                //控件ID不为空，且用户定义的ID，系统内置ID以Epoint_Ctl_开头
                if (element.Id != null && element.Id.IndexOf("Alvorio_Ctl_") == 0
                    && element.GetAttribute("type").ToLower() == "text" && string.IsNullOrEmpty(element.GetAttribute("value")))
                {
                    HtmlElement tipElement = element.NextSibling;
                    if (tipElement != null && tipElement.TagName.ToLower() == "label" && tipElement.InnerText == "*")
                    {
                        result = false;
                        // The whole style string becomes lowercase, and only the exact text
                        // "display:none" is removed; "display: none" with a space stays.
                        element.NextSibling.Style = element.NextSibling.Style.ToLower().Replace("display:none", "");
                    }
                }
            }

            foreach (HtmlElement element in wbMain.Document.GetElementsByTagName("SPAN"))
            {
                //控件ID不为空，且用户定义的ID，系统内置ID以Epoint_Ctl_开头
                if (element.Id != null && element.Id.IndexOf("Alvorio_Ctl_") == 0 && string.IsNullOrEmpty(element.GetAttribute("value")))
                {
                    HtmlElement tipElement = element.NextSibling;
                    if (tipElement != null && tipElement.TagName.ToLower() == "label" && tipElement.InnerText == "*")
                    {
                        result = false;
                        element.NextSibling.Style = element.NextSibling.Style.ToLower().Replace("display:none", "");
                    }
                }
            }
            return result;
        }

        public override void SaveEpForm()
        {
            if (wbMain.Url == null)
                return;
            // Here the check only reveals the required markers; saving continues whether or not
            // fields are missing.
            CheckRequired();
            //获取ClientTye
            string tempClientTye = Convert.ToString(param["ClientTye"]);
            MemoryStream ms = GetFormData();
            // The stream's bytes are copied into an array so they can be compared and stored.
            byte[] forminfo = new byte[ms.Length];
            ms.Position = 0;
            ms.Read(forminfo, 0, forminfo.Length);
            //保存到数据库
            DB_ZHGL_AttachInfo_YeWu db_attch = new DB_ZHGL_AttachInfo_YeWu();
            ZHGL_AttachInfo_YeWu m_attch = new ZHGL_AttachInfo_YeWu();
            string condition = "ClientGuid='" + EscapeSql(ClientGuid) + "' and ClientType='" + EscapeSql(tempClientTye) + "'";
            // An existing row is updated only when its content differs; otherwise a new row is
            // added. Both paths create a fresh RowGuid and reuse it as AttachGuid.
            if (db_attch.Select(condition).Count > 0)
            {
                byte[] attchill = db_attch.GetContentByClientGuidClientType(ClientGuid, tempClientTye);
                // Identical content skips both the update and the
                // BSTool.DeleteZhengWenAndFinalFile call.
                if (!BSTool.CheckIsSameByHash(forminfo, attchill))
                {

                    m_attch.Content = forminfo;
                    m_attch.RowGuid = System.Guid.NewGuid().ToString();
                    m_attch.AttachGuid = m_attch.RowGuid;
                    m_attch.AttachLength = (int)ms.Length;
                    m_attch.ClientType = tempClientTye;
                    m_attch.ClientGuid = ClientGuid;
                    db_attch.Update(m_attch, condition);
                    BSTool.DeleteZhengWenAndFinalFile(cFileType, ClientGuid);
                }
            }
            else
            {
                m_attch.Content = forminfo;
                m_attch.RowGuid = System.Guid.NewGuid().ToString();
                m_attch.AttachGuid = m_attch.RowGuid;
                m_attch.AttachLength = (int)ms.Length;
                m_attch.ClientType = tempClientTye;
                m_attch.ClientGuid = ClientGuid;
                db_attch.Add(m_attch);
                BSTool.DeleteZhengWenAndFinalFile(cFileType, ClientGuid);
            }
        }

        /// <summary>
        /// Saving must come first, because SaveEpForm reads from wbMain, which is cleared right
        /// after. The handler is then unhooked before the base close.
        /// </summary>
        public override void CloseEpForm()
        {
            //离开界面的时候就保存这一份正文吧。
            this.SaveEpForm();
            wbMain.DocumentCompleted -= wbMain_Completed;
            // From here on, any member that touches wbMain throws NullReferenceException.
            wbMain = null;
            base.CloseEpForm();
        }

        /// <summary>
        /// Resets the flag, navigates, then blocks until wbMain_Completed reaches its end, and
        /// saves only after that. The loop ends only when that flag becomes true.
        /// </summary>
        public override void RefreshPage()
        {
            isLoadComplete = false;
            if (param.ContainsKey("NavUri"))
                _NavUri = (Uri)param["NavUri"];
            wbMain.Url = NavUri;
            //导航，等待右侧表单页面出现，然后再调用正文的自动保存。
            while (isLoadComplete == false)
            {
                // DocumentCompleted is delivered through this thread's message loop, so pumping
                // messages is what lets wbMain_Completed run and set the flag.
                Application.DoEvents();
                System.Threading.Thread.Sleep(100);
            }
            this.SaveEpForm();
        }

        /// <summary>
        /// Called from page script through window.external. It opens RichEditForm modally with the
        /// given text and returns the edited text on OK, otherwise an empty string, so a cancel and
        /// cleared text look the same to the caller.
        /// </summary>
        public string EditrichTxt(string srcstr)
        {
            RichEditForm frmRichEdit = new RichEditForm();
            frmRichEdit.Content = srcstr;
            if (frmRichEdit.ShowDialog() == DialogResult.OK)
            {
                return frmRichEdit.Content;
            }
            else
                return "";
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Fills pnlMain with wbMain and disables the browser's context menu. It routes
        /// DocumentCompleted to wbMain_Completed and the form's Shown event to frmHtmEdit_Shown.
        /// </summary>
        private void InitializeComponent()
        {
            this.wbMain = new System.Windows.Forms.WebBrowser();
            this.pnlMain.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlMain
            // 
            this.pnlMain.Controls.Add(this.wbMain);
            this.pnlMain.Size = new System.Drawing.Size(815, 578);
            // 
            // wbMain
            // 
            this.wbMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.wbMain.IsWebBrowserContextMenuEnabled = false;
            this.wbMain.Location = new System.Drawing.Point(0, 0);
            this.wbMain.MinimumSize = new System.Drawing.Size(20, 20);
            this.wbMain.Name = "wbMain";
            this.wbMain.Size = new System.Drawing.Size(815, 578);
            this.wbMain.TabIndex = 7;
            this.wbMain.DocumentCompleted += new System.Windows.Forms.WebBrowserDocumentCompletedEventHandler(this.wbMain_Completed);
            // 
            // frmHtmEdit
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSize = true;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(823, 611);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "frmHtmEdit";
            this.ShowTitle = false;
            this.VisibleTitle = false;
            this.Shown += new System.EventHandler(this.frmHtmEdit_Shown);
            this.pnlMain.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
