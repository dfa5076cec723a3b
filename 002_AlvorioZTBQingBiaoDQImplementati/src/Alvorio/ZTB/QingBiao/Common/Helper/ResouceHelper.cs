using System.Collections.Generic;

namespace Alvorio.ZTB.QingBiao.Common.Helper
{
    /// <summary>Messages of the import checks, by key.</summary>
    public static class ResouceHelper
    {
        private static readonly Dictionary<string, string> captions = new Dictionary<string, string>
        {
            { "UserBuilderXMLProjectName", "投标文件中没有工程名称，不是有效的投标文件。" },
            { "UserBuilderXMLForTest", "投标文件由试用版工具制作，不能导入。" },
            { "UserBuilderXMLDemo", "投标文件由演示模拟工具制作，不能导入。" },
            { "UserBuilderXMLNull", "投标文件的标包编号为空，不能导入。" },
            { "UserBuilderXMLVersion2", "投标文件的开放接口授权码不符，不能导入。" }
        };

        /// <summary>The message; the key itself when there is none for it.</summary>
        public static string GetCaption(string key)
        {
            string caption;
            return captions.TryGetValue(key, out caption) ? caption : key;
        }
    }
}
