using System;

namespace BrivoFen.Bizlogic.Model
{
    public partial class ZBGL_DyList
    {
        /// <summary>When the round's final (supplementary) file was last made and saved, and where (none yet: null).</summary>
        public DateTime? LastGenDate;
        public string LastGenSavePath = "";
    }
}
