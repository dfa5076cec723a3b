using System;

namespace Alvorio.ZTB.QingBiao.Common
{
    /// <summary>
    /// 地区清标工具特性，泛型为地区接口实现类使用
    /// </summary>
    public class AreaIdentAttribute : Attribute
    {
        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="XSDCode">XSD检查编码值</param>
        /// <param name="SoftDQInfo">地区标识</param>
        public AreaIdentAttribute(string XSDCode = "", string SoftDQInfo = "", string AreaName = "",
            string ProjectType = "", string BiaoDuanType = "", string UseZBTempCode = "")
        {
            // Every value defaults to an empty string, so an attribute given fewer arguments still
            // leaves each property non-null.
            this.XSDCode = XSDCode;
            this.SoftDQInfo = SoftDQInfo;
            this.AreaName = AreaName;
            this.ProjectType = ProjectType;
            this.BiaoDuanType = BiaoDuanType;
            this.UseZBTempCode = UseZBTempCode;
        }

        /// <summary>
        /// XML检查节点值
        /// </summary>
        public string XSDCode { get; set; }

        /// <summary>
        /// 地区标识
        /// </summary>
        public string SoftDQInfo { get; set; }

        /// <summary>
        /// 投标地区
        /// </summary>
        public string AreaName { get; set; }

        /// <summary>
        ///  XSD检索文件夹匹配文件夹
        /// </summary>
        public string ProjectType { get; set; }

        /// <summary>
        /// 阶段类型
        /// </summary>
        public string BiaoDuanType { get; set; }

        /// <summary>
        /// 地区模板父级代码值
        /// </summary>
        public string UseZBTempCode { get; set; }

        // Named forms that some regional classes use: province, area, city and county codes, kind of
        // section (KJLX) and template (XE) stand for the values above.
        public string ProviceCode { get => XSDCode; set => XSDCode = value; }
        /// <summary>
        /// Each alias reads and writes the same backing property as its positional name, so setting
        /// one overwrites the other.
        /// </summary>
        public string AreaCode { get => SoftDQInfo; set => SoftDQInfo = value; }
        public string CityCode { get => AreaName; set => AreaName = value; }
        public string CountyCode { get => ProjectType; set => ProjectType = value; }
        public string KJLX { get => BiaoDuanType; set => BiaoDuanType = value; }
        public string XE { get => UseZBTempCode; set => UseZBTempCode = value; }
    }
}
