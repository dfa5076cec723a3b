namespace BrivoFen.Bizlogic.Entity
{
    public partial class BiaoDuanEntity
    {
        /// <summary>
        /// Where the customer variant keeps the files it fetches for the project (platform replies,
        /// evaluation methods): the working folder, ending in a backslash, so they are packed with it.
        /// </summary>
        public string TemplateSavaPath
        {
            get { return WorkDir + "\\"; }
        }
    }
}
