using System;

namespace BrivoFen.Bizlogic.Model
{
    public partial class BiaoDuanInfo
    {
        /// <summary>When the tender's final file was last made and saved, and where (none yet: null).</summary>
        public DateTime? LastGenDate;
        public string LastGenSavePath = "";
        /// <summary>When the ceiling-price filing was last made and saved, and where (none yet: null).</summary>
        public DateTime? BDLastGenDate;
        public string BDLastGenSavePath = "";
    }
}
