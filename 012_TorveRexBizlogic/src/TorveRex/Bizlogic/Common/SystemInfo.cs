namespace TorveRex.Bizlogic.Common
{
    public static class SystemInfo
    {
        /// <summary>An open-dialog filter of the patterns ("*.pdf;*.jpg"): "支持的文件(*.pdf;*.jpg)|*.pdf;*.jpg".</summary>
        public static string GetFilter(string patterns)
        {
            return "支持的文件(" + patterns + ")|" + patterns;
        }
    }
}
