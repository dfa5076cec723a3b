using System.IO;
using BrivoFen.Bizlogic.Component;
using BrivoFen.Bizlogic.Logic;

namespace BrivoFen.Bizlogic.Entity
{
    /// <summary>The open project (bid section): its file, its working folder and its guids.</summary>
    public partial class BiaoDuanEntity
    {
        /// <summary>The project file given on the command line, opened when the main window shows.</summary>
        public string OpenWithParmas = "";
        public string SaveProFilePath = "";
        /// <summary>The folder the project file is unpacked into while it is open.</summary>
        public string WorkDir = "";
        public string WorkProName = "";
        public string BiaoDuanGuid = "";
        public string BiaoDuanName = "";
        public string BiaoDuanNo = "";
        /// <summary>The guid of the project's addendum; empty while it has none.</summary>
        public string BdClientGuid = "";

        /// <summary>The project's database in the working folder; empty while no project is open.</summary>
        public string WorkDBFilePath
        {
            get { return WorkDir == "" ? "" : Path.Combine(WorkDir, GlobalCache.Instance.MDBName); }
        }

        public bool IsOpenFile()
        {
            return WorkDir != "";
        }

        /// <summary>Forgets the project after it was closed.</summary>
        public void Init()
        {
            OpenWithParmas = "";
            SaveProFilePath = "";
            WorkDir = "";
            WorkProName = "";
            BiaoDuanGuid = "";
            BiaoDuanName = "";
            BiaoDuanNo = "";
            BdClientGuid = "";
        }

        /// <summary>Writes the working folder back into the project file (the auto-save).</summary>
        public void ProcessSave()
        {
            new SaveThread().ProcessSave(false);
        }
    }
}
