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
        /// <summary>The row's number, by which the variant's final-file page writes the saved path (a property:
        /// DB_BiaoDuanInfo writes the fields only, and the database numbers the row itself).</summary>
        public int Row_ID { get; set; }
    }
}
