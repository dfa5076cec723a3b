namespace BrivoFen.Bizlogic.AccessDAL
{
    /// <summary>The second bid-file structure of the variant's templates (ZBGL_TBFileNodes2), as ZBGL_TBFileNodes.</summary>
    public class DB_ZBGL_TBFileNodes2
    {
        /// <summary>Adds a copy of fromGuid's rows as toGuid's (a new clarification round, 004's Dyinfo).</summary>
        public void Copy(string fromGuid, string toGuid)
        {
            ClientGuidRows.Copy("ZBGL_TBFileNodes2", fromGuid, toGuid, "");
        }
    }
}
