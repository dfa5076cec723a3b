namespace Alvorio.ZTB.QingBiao.Common
{
    /// <summary>Element and attribute names of the water-works bill files.</summary>
    public static class XMLConstData
    {
        public static class RootNodeType
        {
            public const string 基本信息 = "基本信息";
        }

        public static class PublicAttributeNo
        {
            public const string 框架版本编号 = "框架版本编号";
            public const string 值 = "值";
        }

        public const string Element_编码 = "编码";
        public const string Element_备案登记编码 = "备案登记编码";
    }
}
