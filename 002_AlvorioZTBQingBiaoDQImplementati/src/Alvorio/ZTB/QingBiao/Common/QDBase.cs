using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Windows.Forms;
using Microsoft.Practices.EnterpriseLibrary.Data;

namespace Alvorio.ZTB.QingBiao.Common
{
    /// <summary>Progress of an import: step name, percent done, time the step took.</summary>
    public delegate void ImportProcessHandler(string stepName, int percent, string stepUserTime);

    /// <summary>Progress of a bill clearing (清标): step, unit, unit project, percent done.</summary>
    public delegate void QingBiaoProcessHandler(string stepName, string dwName, string dwgcName, int process);

    /// <summary>
    /// What every regional bill handler offers. AlvoRioQD.Init picks the subclass whose
    /// [AreaIdent] fits the project; QDCommon holds the shared behaviour and QDCommonImp is the
    /// handler used when no region fits.
    /// </summary>
    public abstract class QDBase
    {
        /// <summary>QDVersion value of the bills made by the V4 custom edition of the bill tool.</summary>
        protected const string V4定制版本代码 = "V4";

        /// <summary>Set by the caller to follow imports.</summary>
        public ImportProcessHandler importProcess;

        /// <summary>Set by the caller to follow bill clearing.</summary>
        public QingBiaoProcessHandler qbProcess;

        /// <summary>The context of the latest AlvoRioQD.Init.</summary>
        public TBContext context
        {
            get { return AlvoRioQD.context; }
        }

        public abstract string CheckQDXML(string AreaName, string XmlFilePath, string clsDiQu, string clsProjectType, string clsBiaoDuanType, string strUseZBTempCode);
        public abstract string CheckQDXML(string AreaName, string XmlFilePath);
        public abstract void ConvertXML2PDF(object obj, System.Type tp, string XMLPath, string SMPDFFile, string CoverPDFFile, string OutPDF, string XMType, string BiaoDuanType, string AreaName, string[] ExtFile = null);
        public abstract void ConvertXML2PDF(object obj, System.Type tp, string XMLPath, string SMPDFFile, string CoverPDFFile, string OutPDF, string[] ExtFile = null);
        public abstract void CallQDCheck(string PDFWriterDllPath, string QBDllPath, DbConnection conn, Database db, string ZBQDXML, string TBQDXML, string BDQDXML, string DQInfo);
        public abstract string GenDQTable(string dllPath, string qdPath, string XMType = "");
        public abstract Dictionary<string, string[]> GetQDHashTable(string XMType, string BiaoDuanType, string ZBQDPath = "");
        public abstract Dictionary<string, string[]> GetQDHashTable(string ZBQDPath = "");
        public abstract string GetEconTBFileFilter(string EconTBFileFilter, string XMType, string ZBQDPath = "");
        public abstract string GetEconTBFileFilter(string EconTBFileFilter, string ZBQDPath = "");
        public abstract string GetEconZBFileFilter(string orgEconZBFileFilter, string XMType, string ZBQDPath = "");
        public abstract string GetEconKZJFileFilter(string orgEconKZJFileFilter, string ZBQDPath = "");
        public abstract string GetQDVersion(string QDPath, out string FinalQDPath, TBContext.Econ econ = TBContext.Econ.ZB);
        public abstract string QDImportCheck(string XMLPath, string ZBQDPath = "");
        public abstract bool QDExtCheck(string XMLPath, string ZBQDPath = "");
        public abstract string GetOrgEconTBFile(string econPath);
        public abstract string GetOrgEconXml(string econPath);
        public abstract string GetOrgEconXml(string econPath, TBContext.Econ econ);
        public abstract string GetQDTips();
        public abstract string GetNodeByQDHashTable(string nodeName);
        public abstract string GetFBNodeByQDHashTable();
        public abstract void LoadTreeQB(TreeView tv);
        public abstract void ShowTableQB(DataGridView dgDataShow, string title, out DataTable outTable, string TableName, int tp, Alvorio.Data.DB db, List<string> lstTxt, out Dictionary<string, string> outDicTxt, string cbxDWGC, Hashtable errorCode);
        public abstract string GetEconZBFile(string orgPath);
        public abstract bool GetInfoList(string filePath, out Dictionary<string, string> map);
        public abstract void GetQDItems(string filePath, out Dictionary<string, string> outMap);
        public abstract Dictionary<string, string> GetSpecialKeyValue(string filePath);

        /// <summary>
        /// Handler of the LOGEVENT of the PDF writers that CallQDCheck loads (found by reflection):
        /// their progress goes on to importProcess.
        /// </summary>
        protected void LogConvert(string stepName, int percent, string stepUserTime)
        {
            Golobal.Log.Info(stepName + " " + percent + "% " + stepUserTime);
            if (importProcess != null)
            {
                importProcess(stepName, percent, stepUserTime);
            }
        }

        /// <summary>
        /// Handler of the MarkChange event of the clearing libraries that CallQDCheck loads (found by
        /// reflection): their progress goes on to qbProcess.
        /// </summary>
        protected void SetMark(string stepName, string dwName, string dwgcName, int process)
        {
            if (qbProcess != null)
            {
                qbProcess(stepName, dwName, dwgcName, process);
            }
        }
    }
}
