using System;
using System.Collections.Generic;
using System.Windows.Forms;
using BrivoFen.Bizlogic.Entity;
using log4net;

namespace BrivoFen.Bizlogic.Component
{
    /// <summary>
    /// The program's shared state: the open project and template, the configuration, the form
    /// list, the licence and CA state, the log, and the change and progress notices.
    /// </summary>
    public partial class GlobalCache
    {
        public delegate void ProcessHandler(ProcessEventArgs e);

        private static readonly GlobalCache instance = new GlobalCache();

        public static GlobalCache Instance
        {
            get { return instance; }
        }

        public readonly ILog Log = LogManager.GetLogger("BrivoFen");

        public BiaoDuanEntity CurBiaoDuan = new BiaoDuanEntity();
        public TemplateEntity CurTemplate = new TemplateEntity();

        /// <summary>The project database's file name inside the working folder.</summary>
        public string MDBName = "data.db";

        /// <summary>The configuration read by Frame_Config.InitParam.</summary>
        public Dictionary<string, string> Params;

        /// <summary>The pages and dialogs by class name (frmScreen.InitFormList).</summary>
        public Dictionary<string, Type> UIList = new Dictionary<string, Type>();

        public Form MainFrom;
        public string WordVersion = "";
        public bool IsTrial;
        public string WhiteDogNum = "";
        public int CAType;
        public string Bid_KeyType = "";

        public event EventHandler<EpNoticeEventArgs> Change;
        public event ProcessHandler InitProcessBar;
        public event ProcessHandler Process;
        public event ProcessHandler ProcessEnd;

        public void OnChange(object sender, EpNoticeEventArgs e)
        {
            Change?.Invoke(sender, e);
        }

        /// <summary>Starts (Percent 0) or ends (Percent equal to MaxVal) a progress display.</summary>
        public void OnInitProcessBar(string stepInfo, string message, int maxVal, int percent, ProcessEventArgs.SowType sowType)
        {
            InitProcessBar?.Invoke(new ProcessEventArgs { StepInfo = stepInfo, Message = message, MaxVal = maxVal, Percent = percent, PorcessSowType = sowType });
        }

        /// <summary>Ends the progress display.</summary>
        public void FireProcessEnd()
        {
            ProcessEnd?.Invoke(new ProcessEventArgs());
        }

        public void OnProcess(string message, int percent)
        {
            Process?.Invoke(new ProcessEventArgs { Message = message, Percent = percent });
        }
    }
}
