using System.Data;

namespace BrivoFen.UI.MIREVEX
{
    /// <summary>The search terms of the new-project form's template search (frmNewZB).</summary>
    public class SearchTermsService
    {
        /// <summary>
        /// The region list of the search: "全部" (no region, value "") first, then each region of
        /// the platform's list (QUAROVOExpandMenthod.GetZDRegion) once, by its value.
        /// </summary>
        public DataView GetZDRegion(DataView regions)
        {
            DataTable dt = QUAROVOExpandMenthod.CreateSBUDatable("5");
            foreach (DataRowView region in regions)
            {
                if (dt.Select("ItemValue='" + region["ItemValue"].ToString().Replace("'", "''") + "'").Length > 0)
                    continue;
                dt.Rows.Add(region["CodeType"], region["ItemText"], region["ItemValue"]);
            }
            return dt.DefaultView;
        }
    }
}
