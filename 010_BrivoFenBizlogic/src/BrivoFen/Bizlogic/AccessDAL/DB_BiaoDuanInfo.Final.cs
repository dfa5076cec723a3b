namespace BrivoFen.Bizlogic.AccessDAL
{
    public partial class DB_BiaoDuanInfo
    {
        /// <summary>
        /// The start of the names of the section's generated files: its number and name joined by
        /// "_", without the characters a file name cannot hold ("CN-1" and "一标段" give "CN-1_一标段").
        /// </summary>
        public string GetFormateName()
        {
            Model.BiaoDuanInfo model = GetSingleModel();
            return Logic.SCFile.ReplaceIllegal(model.BiaoDuanNo + "_" + model.BiaoDuanName);
        }
    }
}
