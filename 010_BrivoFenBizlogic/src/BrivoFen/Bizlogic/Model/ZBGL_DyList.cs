using System;

namespace BrivoFen.Bizlogic.Model
{
    /// <summary>One clarification round of the project (ZBGL_DyList).</summary>
    public partial class ZBGL_DyList
    {
        public string DyGuid = "";
        public int Dynum;
        public DateTime CreateDate;
    }
}
