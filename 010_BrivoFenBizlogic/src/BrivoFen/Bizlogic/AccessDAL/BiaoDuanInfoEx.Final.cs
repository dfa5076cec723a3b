using BrivoFen.Bizlogic.Component;

namespace BrivoFen.Bizlogic.AccessDAL
{
    public partial class BiaoDuanInfoEx
    {
        /// <summary>Adds the value under the name, with no type or remark.</summary>
        public void AddExInfo(string exName, string exValue)
        {
            AddExInfo(exName, exValue, "", "");
        }

        /// <summary>Sets the value of the name (every row of that name).</summary>
        public void UpdateExValue(string exName, string exValue)
        {
            new DBHelper().ExecuteSql("update dg0_ZBGL_BiaoDuanInfoEx set ExValue=@p0 where ExName=@p1", exValue, exName);
        }
    }
}
