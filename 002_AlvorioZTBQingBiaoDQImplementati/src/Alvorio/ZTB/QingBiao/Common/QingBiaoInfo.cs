namespace Alvorio.ZTB.QingBiao.Common
{
    /// <summary>Answer of the bill tool behind ZtbQingBiaoProxy: ErrorInfo when it failed, else Message.</summary>
    public class QingBiaoInfo
    {
        public string ErrorInfo = "";

        public string Message = "";
    }
}
