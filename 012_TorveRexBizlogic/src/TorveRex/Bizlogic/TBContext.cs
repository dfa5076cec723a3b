using System.Collections.Generic;
using System.Configuration;
using System.IO;
using TorveRex.Bizlogic.@global;
using TorveRex.Bizlogic.Common;

namespace TorveRex.Bizlogic
{
    /// <summary>
    /// What the bid tool's shell shares with its plug-ins: the settings, the open project
    /// (ProjectFileInfo, unpacked into GetTemplatePath()), the paths of a new project, the bidder,
    /// and the progress of long tasks (events that the window showing the bar follows).
    /// </summary>
    public class TBContext
    {
        /// <summary>How the shell was started: Normal, or by a trading platform (DQHRBDQH: a
        /// tender file and project path are handed over; EVBT: the project takes the name given).</summary>
        public enum OCType
        {
            Normal,
            DQHRBDQH,
            EVBT
        }

        public delegate void ProcessHandler(ProcessEventArgs e);

        public event ProcessHandler InitProcessBar;

        public event ProcessHandler DoProcess;

        /// <summary>A help page of a message code.</summary>
        public class MsgCode
        {
            public string MsgUrl;
        }

        public TBContext()
        {
            ProjectFileInfo = new ProjectFileInfo(this);
            string help = ConfigurationManager.AppSettings["HelpUrl"] ?? "http://127.0.0.1/help/";
            MsgCodeList = new Dictionary<string, MsgCode>
            {
                { "NZB002", new MsgCode { MsgUrl = help + "NZB002.htm" } },
                { "NZB003", new MsgCode { MsgUrl = help + "NZB003.htm" } },
            };
            int caType;
            int.TryParse(ConfigurationManager.AppSettings["CAType"], out caType);
            ZtbCaExternalProxy = new ZtbCaExternalProxy(caType);
        }

        public BasicDB BasicDB
        {
            get { return BasicDB.Instance; }
        }

        public string Area
        {
            get { return BasicDB.SoftWareArea; }
        }

        public bool CanExpQD
        {
            get { return BasicDB.CanExpQD; }
        }

        public OCType OpenModel { get; set; }

        public ProjectFileInfo ProjectFileInfo { get; private set; }

        /// <summary>The project file being made or open.</summary>
        public string ProjectFilePathName { get; set; }

        /// <summary>The tender file handed over (DQHRBDQH), or the project name given (EVBT).</summary>
        public string ZbFilePathName { get; set; }

        /// <summary>The bidder (from the CA certificate).</summary>
        public string TBDW { get; set; }

        public bool IsHaveCAZhengShu { get; set; }

        public Dictionary<string, MsgCode> MsgCodeList { get; private set; }

        public ZtbCaExternalProxy ZtbCaExternalProxy { get; private set; }

        public FileOpi FileOpi { get; } = new FileOpi();

        /// <summary>The folder the open project is unpacked into.</summary>
        public string GetTemplatePath()
        {
            return ProjectFileInfo.WorkPath;
        }

        /// <summary>The open project's folder, with a separator at the end.</summary>
        public string TemplateSavaPath
        {
            get { return GetTemplatePath() + "\\"; }
        }

        /// <summary>The folder of the uploaded attachments (FilePath "Attachment\..." is under TemplateSavaPath).</summary>
        public string TemplateAttachmentPath
        {
            get { return TemplateSavaPath + "Attachment\\"; }
        }

        /// <summary>The open project's folder of passing files (not packed into the project file).</summary>
        public string TemplateTmpPath
        {
            get
            {
                Directory.CreateDirectory(Path.Combine(GetTemplatePath(), "tmp"));
                return GetTemplatePath() + "\\tmp\\";
            }
        }

        /// <summary>Writes the style sheet of the material pages (style.css) into the tmp folder.</summary>
        public void CopyTempCtyle()
        {
            File.WriteAllText(Path.Combine(Path.Combine(GetTemplatePath(), "tmp"), "style.css"),
                "body{font:14px sans-serif;margin:12px}table{border-collapse:collapse}td,th{border:1px solid #9ab;padding:4px 8px}th{background:#e9f1fb}");
        }

        public void FireInitProcessBar(string title, int min, int max, ProcessEventArgs.SowType type, bool canCancel = false)
        {
            InitProcessBar?.Invoke(new ProcessEventArgs { Title = title, minVal = min, MaxVal = max, CurrentVal = min, ShowType = type, CanCancel = canCancel });
        }

        public void FireDoProcess(string title, int value)
        {
            DoProcess?.Invoke(new ProcessEventArgs { Title = title, CurrentVal = value });
        }

        public void FireProcessEnd()
        {
            DoProcess?.Invoke(new ProcessEventArgs { Title = "", CurrentVal = 100, IsEnd = true });
        }
    }
}
