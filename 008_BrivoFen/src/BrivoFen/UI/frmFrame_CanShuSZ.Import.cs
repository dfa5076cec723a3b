/*
 * Reads an evaluation-method XML file (.pbff) and rewrites the stored evaluation settings for the
 * form's ClientGuid from it. Both click handlers show a .pbff file dialog, pass the chosen path to
 * ImportPBBF and then rerun the form's Load handler so the form shows the new data. SetPFMethod
 * parses the file. It checks the W_SYSTEM_INFO node and its BFVersion, replaces the single
 * parameter row, then deletes and rebuilds the scoring item rows and the BuHeGe list rows, one row
 * per XML node. GetPFDModel fills the fields that every scoring item shares, and SetPFMethod then
 * overrides the type and weight for each item.
 */
using System;
using System.Xml;
using System.Windows.Forms;
using BrivoFen.Bizlogic.AccessDAL;
using BrivoFen.Bizlogic.Common;
using BrivoFen.Bizlogic.Component;
using BrivoFen.Bizlogic.Model;

namespace BrivoFen.UI
{
    public partial class frmFrame_CanShuSZ : BaseForm
    {
        #region PBBF
        /// <summary>
        /// 从评标办法文件导入评标信息
        /// </summary>
        protected virtual void SetPFMethod(string AttachFilePath)
        {
            // Load throws on a missing file or malformed XML, and nothing has been deleted yet at
            // that point.
            XmlDocument doc = new XmlDocument();
            doc.Load(AttachFilePath);

            // The path is relative to the root element, so the root's own name is never checked,
            // and only the first matching node is used.
            XmlNode SystemInfo = doc.DocumentElement.SelectSingleNode("WORKSPACE/W_SYSTEM_INFO");
            if (SystemInfo == null)
            {
                throw new EpToolException("评标办法中没有系统信息", EpToolException.ExceptionType.PBBF);
            }

            // The version check runs before any database write, so an unsupported version throws
            // and leaves all stored rows unchanged.
            if (!new DB_PingBiao_Parameter().IsSupportPBBF(SystemInfo.Attributes["BFVersion"].Value))
            {
                throw new EpToolException("当前版本不支持评标办法：" + SystemInfo.Attributes["BFVersion"].Value, EpToolException.ExceptionType.PBBF);
            }

            BrivoFen.Bizlogic.Model.PingBiao_Parameter pb_para = new BrivoFen.Bizlogic.Model.PingBiao_Parameter();
            // BFVersion, YuShenIsNeed, Tech_IsAnBiao and Tech_PingFenMethod are read without a
            // null check, so each of them must be present on the system node.
            pb_para.PingBiaoBF = SystemInfo.Attributes["BFVersion"].Value;
            pb_para.YuShenIsNeed = SystemInfo.Attributes["YuShenIsNeed"].Value;

            pb_para.Tech_IsAnBiao = SystemInfo.Attributes["Tech_IsAnBiao"].Value;

            pb_para.Tech_PingFenMethod = SystemInfo.Attributes["Tech_PingFenMethod"].Value;
            // These optional method attributes keep the model's default when they are absent. A
            // present but empty value is still copied.
            if (SystemInfo.Attributes["Econ_PingFenMethod"] != null)
                pb_para.Econ_PingFenMethod = SystemInfo.Attributes["Econ_PingFenMethod"].Value;
            if (SystemInfo.Attributes["ZongHePFMethod"] != null)
                pb_para.ZongHePFMethod = SystemInfo.Attributes["ZongHePFMethod"].Value;
            if (SystemInfo.Attributes["QT_PingFenMethod"] != null)
                pb_para.QT_PingFenMethod = SystemInfo.Attributes["QT_PingFenMethod"].Value;

            // A weight count that is missing or empty keeps the model default. A non-numeric value
            // makes Convert throw and ends the import before the parameter delete.
            if (SystemInfo.Attributes["Tech_PWS"] != null && SystemInfo.Attributes["Tech_PWS"].Value != "")
                pb_para.TechPWS = Convert.ToInt32(SystemInfo.Attributes["Tech_PWS"].Value);

            if (SystemInfo.Attributes["Econ_PWS"] != null && SystemInfo.Attributes["Econ_PWS"].Value != "")
                pb_para.EconomicPWS = Convert.ToInt32(SystemInfo.Attributes["Econ_PWS"].Value);

            if (SystemInfo.Attributes["Zonghe_PWS"] != null && SystemInfo.Attributes["Zonghe_PWS"].Value != "")
                pb_para.ZhPWS = Convert.ToInt32(SystemInfo.Attributes["Zonghe_PWS"].Value);

            // QT_PWS is copied as a string with no emptiness check, so an empty attribute stores
            // "".
            if (SystemInfo.Attributes["QT_PWS"] != null)
                pb_para.QTPWS = SystemInfo.Attributes["QT_PWS"].Value;

            // Convert.ToDecimal parses with the current culture, so a decimal separator that does
            // not match that culture makes the import throw.
            if (SystemInfo.Attributes["Tech_PassPoint"] != null && SystemInfo.Attributes["Tech_PassPoint"].Value != "")
                pb_para.Tech_PassPoint = Convert.ToDecimal(SystemInfo.Attributes["Tech_PassPoint"].Value);

            if (SystemInfo.Attributes["Tech_LastPassPoint"] != null && SystemInfo.Attributes["Tech_LastPassPoint"].Value != "")
                pb_para.Tech_LastPassPoint = Convert.ToDecimal(SystemInfo.Attributes["Tech_LastPassPoint"].Value);

            // GetElementsByTagName matches PScore at any depth. A node with an empty Value is
            // skipped, a Type other than 0, 1 or 2 is ignored, and a later node with the same Type
            // overwrites an earlier one.
            XmlNodeList PScoreList = doc.GetElementsByTagName("PScore");
            foreach (XmlNode PScoreNode in PScoreList)
            {
                if (PScoreNode.Attributes["Value"] != null && !string.IsNullOrEmpty(PScoreNode.Attributes["Value"].Value))
                {
                    switch (PScoreNode.Attributes["Type"].Value.ToString())
                    {
                        case "0":
                            pb_para.TotalScore_Tech = PScoreNode.Attributes["Value"].Value;
                            break;
                        case "1":
                            pb_para.TotalScore_Eco = PScoreNode.Attributes["Value"].Value;
                            break;
                        case "2":
                            pb_para.TotalScore_Zonghe = PScoreNode.Attributes["Value"].Value;
                            break;
                    }
                }
            }

            // Only the exact value "1" turns this flag on. Any other value leaves the model
            // default.
            if (SystemInfo.Attributes["G82"] != null && SystemInfo.Attributes["G82"].Value == "1")
            {
                pb_para.IsNeedSecondEnvelope = "1";
            }
            pb_para.ClientGuid = ClientGuid;
            // The old parameter row for this client is deleted once the new one is built, so a file
            // that fails above keeps it, and each import leaves at most one parameter row per ClientGuid.
            new DB_PingBiao_Parameter().Delete(ClientGuid);
            new DB_PingBiao_Parameter().Add(pb_para);

            // Item rows are added one at a time after this delete, so an exception in any loop
            // below leaves a partial item set, while the new parameter row is already saved.
            new DB_PingBiao_PFD().DeleteByGuid(ClientGuid);
            BrivoFen.Bizlogic.Model.PingBiao_PFD Pfd;
            // Every child of each Main element becomes an item. Its type comes from the parent's
            // Type attribute, and ItemName is required here even though GetPFDModel tolerates its
            // absence.
            foreach (XmlNode Level1Node in doc.GetElementsByTagName("Main"))
            {
                foreach (XmlNode node in Level1Node.ChildNodes)
                {
                    GetPFDModel(node, out Pfd);
                    Pfd.PFDType = Convert.ToInt32(Level1Node.Attributes["Type"].Value);
                    Pfd.PFDName = node.Attributes["ItemName"].Value;
                    new DB_PingBiao_PFD().Add(Pfd);
                }
            }
            foreach (XmlNode node in doc.GetElementsByTagName("Technical"))
            {
                GetPFDModel(node, out Pfd);
                Pfd.PFDType = 1;
                if (node.Attributes["PFDCi"] != null)
                {
                    Pfd.PFDDangCi = node.Attributes["PFDCi"].Value;
                }
                // Technical items take their weight from the EconomicPWS attribute, not from PWS.
                // For example, EconomicPWS="3" gives PWS 3, and a missing or empty attribute gives
                // -99.
                if (node.Attributes["EconomicPWS"] == null || string.IsNullOrEmpty(node.Attributes["EconomicPWS"].Value))
                    Pfd.PWS = -99;
                else
                    Pfd.PWS = Convert.ToInt32(node.Attributes["EconomicPWS"].Value);

                // The file-level setting overrides the node value. For example, with
                // pb_para.EconomicPWS of 0 or -1, a node weight of 3 still becomes -99.
                if (pb_para.EconomicPWS == 0 || pb_para.EconomicPWS == -1)
                    Pfd.PWS = -99;

                new DB_PingBiao_PFD().Add(Pfd);
            }
            foreach (XmlNode node in doc.GetElementsByTagName("Economic"))
            {
                BrivoFen.Bizlogic.Model.PingBiao_PFD Pfd1;
                GetPFDModel(node, out Pfd1);
                if (node.Attributes["PFDCi"] != null)
                {
                    Pfd1.PFDDangCi = node.Attributes["PFDCi"].Value;
                }
                Pfd1.PFDType = 2;
                // Economic items keep the PWS that GetPFDModel read. For example, PWS="4" with
                // TechPWS 1 stays 4, while TechPWS 0 or 2 forces -99.
                if (Convert.ToString(pb_para.TechPWS) == "0" || Convert.ToString(pb_para.TechPWS) == "2")
                    Pfd1.PWS = -99;

                // Economic rows never keep -99: both a missing PWS and the override above end as
                // 0.
                if (Pfd1.PWS == -99)
                    Pfd1.PWS = 0;

                new DB_PingBiao_PFD().Add(Pfd1);
            }
            foreach (XmlNode node in doc.GetElementsByTagName("Zonghe"))
            {
                BrivoFen.Bizlogic.Model.PingBiao_PFD Pfd2;
                GetPFDModel(node, out Pfd2);
                Pfd2.PFDType = 3;
                if (node.Attributes["PFDCi"] != null)
                {
                    Pfd2.PFDDangCi = node.Attributes["PFDCi"].Value;
                }
                // For example, ZongheFenValue="5" gives 5, but a ZhPWS of 0 or 2 then replaces it
                // with -99.
                if (node.Attributes["ZongheFenValue"] == null || string.IsNullOrEmpty(node.Attributes["ZongheFenValue"].Value))
                    Pfd2.PWS = -99;
                else
                    Pfd2.PWS = Convert.ToInt32(node.Attributes["ZongheFenValue"].Value);

                if (Convert.ToString(pb_para.ZhPWS) == "0" || Convert.ToString(pb_para.ZhPWS) == "2")
                    Pfd2.PWS = -99;
                new DB_PingBiao_PFD().Add(Pfd2);
            }
            foreach (XmlNode node in doc.GetElementsByTagName("QT"))
            {
                BrivoFen.Bizlogic.Model.PingBiao_PFD Pfd3;
                GetPFDModel(node, out Pfd3);
                Pfd3.PFDType = 9;
                if (node.Attributes["PFDCi"] != null)
                {
                    Pfd3.PFDDangCi = node.Attributes["PFDCi"].Value;
                }
                if (node.Attributes["QTPWS"] == null || string.IsNullOrEmpty(node.Attributes["QTPWS"].Value))
                    Pfd3.PWS = -99;
                else
                    Pfd3.PWS = Convert.ToInt32(node.Attributes["QTPWS"].Value);
                // QTPWS is a string, so only the exact texts "0" and "2" trigger the override. A
                // value such as " 2" does not.
                if (Convert.ToString(pb_para.QTPWS) == "0" || Convert.ToString(pb_para.QTPWS) == "2")
                    Pfd3.PWS = -99;

                new DB_PingBiao_PFD().Add(Pfd3);
            }

            // The BuHeGe rows for this client are replaced as a whole. Each BuHeGe node must carry
            // an integer PFDN and a BreakInfo attribute, or the loop throws partway through.
            new DB_PingBiao_ZB_FBTK().DeleteByGuid(ClientGuid);
            //不合格清单
            XmlNodeList Buhegelist = doc.GetElementsByTagName("BuHeGe");
            for (int i = 0; i < Buhegelist.Count; i++)
            {
                BrivoFen.Bizlogic.Model.PingBiao_ZB_FBTK fbtk = new BrivoFen.Bizlogic.Model.PingBiao_ZB_FBTK();
                fbtk.OrderNum = Convert.ToInt32(Buhegelist[i].Attributes["PFDN"].Value);
                fbtk.FeiBiaoReason = Buhegelist[i].Attributes["BreakInfo"].Value;
                fbtk.ClientGuid = ClientGuid;
                new DB_PingBiao_ZB_FBTK().Add(fbtk);
            }


        }
        /// <summary>
        /// Builds a new scoring item from the node's attributes, with defaults for missing ones.
        /// The caller sets PFDType and may overwrite PFDName and PWS afterwards.
        /// </summary>
        protected void GetPFDModel(XmlNode node, out BrivoFen.Bizlogic.Model.PingBiao_PFD pfd)
        {
            pfd = new BrivoFen.Bizlogic.Model.PingBiao_PFD();
            // One new Guid serves as both RowGuid and PFDGuid, so each call yields a distinct item
            // even for identical nodes.
            var tmpGuid = System.Guid.NewGuid().ToString();
            pfd.RowGuid = tmpGuid;
            pfd.PFDGuid = tmpGuid;
            pfd.XH = node.Attributes["PFDN"] == null ? "" : node.Attributes["PFDN"].Value;
            pfd.PFDName = node.Attributes["ItemName"] == null ? "" : node.Attributes["ItemName"].Value;
            // Numeric flags fall back to 0 only when the attribute is absent or empty. A
            // non-numeric value makes Convert throw.
            pfd.IsZJF = (node.Attributes["IsZJF"] == null || string.IsNullOrEmpty(node.Attributes["IsZJF"].Value)) ? 0 : Convert.ToInt32(node.Attributes["IsZJF"].Value);
            pfd.AutoCalc = (node.Attributes["Auto_Got"] == null || string.IsNullOrEmpty(node.Attributes["Auto_Got"].Value)) ? 0 : Convert.ToInt32(node.Attributes["Auto_Got"].Value);
            pfd.D1Min = (node.Attributes["Fc_Min"] == null || string.IsNullOrEmpty(node.Attributes["Fc_Min"].Value)) ? 0 : Convert.ToDecimal(node.Attributes["Fc_Min"].Value);
            pfd.D1Max = (node.Attributes["Fc_Max"] == null || string.IsNullOrEmpty(node.Attributes["Fc_Max"].Value)) ? 0 : Convert.ToDecimal(node.Attributes["Fc_Max"].Value);
            pfd.BidFormula = node.Attributes["Sec_Cal_Mtd"] == null ? "" : node.Attributes["Sec_Cal_Mtd"].Value;
            pfd.BidFormulaParams = node.Attributes["Sec_Cal_Param"] == null ? "" : node.Attributes["Sec_Cal_Param"].Value;
            pfd.FormulaKouFen = node.Attributes["Sec_Cal_KouFen"] == null ? "" : node.Attributes["Sec_Cal_KouFen"].Value;
            pfd.FormulaKouFenParams = node.Attributes["Sec_Cal_KouFenParam"] == null ? "" : node.Attributes["Sec_Cal_KouFenParam"].Value;
            pfd.ZongHeUnitPriceFormula = node.Attributes["ZH_UnitPrice"] == null ? "" : node.Attributes["ZH_UnitPrice"].Value;
            pfd.ZongHeUnitPrice_Params = node.Attributes["ZH_UnitPrice_Param"] == null ? "" : node.Attributes["ZH_UnitPrice_Param"].Value;
            pfd.IsMustPass = (node.Attributes["IsMustPass"] == null || string.IsNullOrEmpty(node.Attributes["IsMustPass"].Value)) ? 0 : Convert.ToInt32(node.Attributes["IsMustPass"].Value);
            // FC_REMARK takes priority. An empty FC_REMARK falls back to PFD_REMARK, which may
            // itself be missing and give "".
            if (node.Attributes["FC_REMARK"] != null && !string.IsNullOrEmpty(node.Attributes["FC_REMARK"].Value))
            {
                pfd.PFDRemark = node.Attributes["FC_REMARK"].Value;
            }
            else
            {
                pfd.PFDRemark = node.Attributes["PFD_REMARK"] == null ? "" : node.Attributes["PFD_REMARK"].Value; //投标文件编写指南备注
            }
            // EconomicPWS stays a string defaulting to "1", while PWS defaults to -99. SetPFMethod
            // reads or replaces this PWS for each item type.
            pfd.EconomicPWS = (node.Attributes["EconomicPWS"] == null || string.IsNullOrEmpty(node.Attributes["EconomicPWS"].Value)) ? "1" : node.Attributes["EconomicPWS"].Value;
            pfd.PWS = (node.Attributes["PWS"] == null || string.IsNullOrEmpty(node.Attributes["PWS"].Value)) ? -99 : Convert.ToInt32(node.Attributes["PWS"].Value);
            pfd.PingFenMethod = node.Attributes["PingFenMethod"] == null ? "" : node.Attributes["PingFenMethod"].Value;
            pfd.PFDMapUrl = node.Attributes["PFDMapUrl"] == null ? "" : node.Attributes["PFDMapUrl"].Value;
            pfd.PFDMapUrl = GetAttributeName(node, "PFDMapUrl", "");

            pfd.ClientGuid = ClientGuid;
        }

        /// <summary>
        /// Returns the default only when the attribute is absent. A present but empty attribute
        /// returns "".
        /// </summary>
        private string GetAttributeName(XmlNode node, string AttribName, string DefaultValue)
        {
            if (node.Attributes[AttribName] == null)
            {
                return DefaultValue;
            }
            else
            {
                return node.Attributes[AttribName].Value;
            }
        }

        #endregion

        #region 
        /// <summary>
        /// Cancelling the dialog changes nothing. If ImportPBBF throws, the Load rerun below is
        /// skipped and the form keeps showing the old data.
        /// </summary>
        private void importFromXml_Click(object sender, EventArgs e)
        {
            OpenFileDialog openFileDialogSys = new OpenFileDialog();
            openFileDialogSys.Multiselect = false;
            openFileDialogSys.Filter = "评标办法 (*.pbff)|*.pbff";
            openFileDialogSys.RestoreDirectory = true;
            if (openFileDialogSys.ShowDialog() == DialogResult.OK)
            {
                ImportPBBF(openFileDialogSys.FileName);
                frmFrame_CanShuSZ_Load(this, null);
            }
        }

        /// <summary>
        /// 从项目文件中导入(预留给其它项目使用)
        /// </summary>
        protected virtual void ImportFromPro_Click(object sender, EventArgs e)
        {
            OpenFileDialog openFileDialogSys = new OpenFileDialog();
            // Needs at least one row in the Template view. For example, TemplateNumber "ABC-tz"
            // yields "tz", and a number without "-" yields "QX".
            string projectNameEnglish = GlobalCache.Instance.CurTemplate.dsTemplate.Tables["Template"].DefaultView[0]["TemplateNumber"].ToString();
            projectNameEnglish = projectNameEnglish.Contains("-") ? projectNameEnglish.Substring(projectNameEnglish.IndexOf("-") + 1) : "QX";
            openFileDialogSys.Multiselect = false;
            // All filter entries match *.pbff and differ only in their labels. For example, "tz"
            // gives labels "TZ评标办法", "Bid_tz" and "Bid__TZ", since ToUpper then Replace("T", "_T")
            // turns "tz" into "_TZ".
            openFileDialogSys.Filter = projectNameEnglish.ToUpper() + "评标办法(*.pbff)|*.pbff|Bid_" + projectNameEnglish + "(*.pbff)|*.pbff|Bid_" + projectNameEnglish.ToUpper().Replace("T", "_T") + "(*.pbff)|*.pbff|Bid_" + projectNameEnglish.ToUpper().Replace("T", "_T") + "(*.pbff)|*.pbff"; ;

            if (GlobalCache.Instance.CurTemplate.IsZGYS)
            {
                // For IsZGYS templates the filter is replaced with two entries built from the same
                // "_T" form of the name.
                openFileDialogSys.Filter = "("+projectNameEnglish.ToUpper().Replace("T", "_T") + ".pbff)|*.pbff|" + projectNameEnglish.ToUpper().Replace("T", "_T") + ".pbff)|*.pbff";
            }
            openFileDialogSys.RestoreDirectory = true;
            if (openFileDialogSys.ShowDialog() == DialogResult.OK)
            {
                ImportPBBF(openFileDialogSys.FileName);
                frmFrame_CanShuSZ_Load(this, null);
            }
        }
        #endregion
    }
}
