namespace Alvorio.ZTB.QingBiao.Common
{
    /// <summary>The project the bills belong to, as AlvoRioQD.Init reads it from its map.</summary>
    public class ProjectInfor
    {
        /// <summary>Area of the project (the map's AreaName).</summary>
        public string AreaName = "";

        /// <summary>Project type (the map's XMType, or the one the template names).</summary>
        public string XMType = "";

        /// <summary>Section type (the map's BiaoDuanType).</summary>
        public string BiaoDuanType = "";

        /// <summary>Code of the tender template in use.</summary>
        public string UseZBTempCode = "";

        /// <summary>Guid of the tender file the bid refers to.</summary>
        public string UseZBFileGuid = "";

        /// <summary>Project number, where the caller knows it.</summary>
        public string GCBH = "";

        /// <summary>Whether the tender bill has the node the region's info names (HaveNode).</summary>
        public bool IsHaveNode;
    }
}
