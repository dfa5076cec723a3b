namespace Alvorio.ZTB.QingBiao.Common
{
    /// <summary>Element and attribute names of the Zhejiang bills, and the version message.</summary>
    public static class AlvorioKey
    {
        public const string E_xiangmuxinxi = "项目信息";
        public const string E_chengbaofawenjian = "承包方文件";
        public const string E_GDFB = "GDFB";
        public const string A_banbenhao = "版本号";
        public const string BZR = "BZR";
        public const string xmlns = "xmlns";
        public const string xmlns_ = "xmlns:xsi";
        public const string errQDVersionCodeError = "清单版本号错误，本地区只接受6.0版本的清单。";
    }
}
