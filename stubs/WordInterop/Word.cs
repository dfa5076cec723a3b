// Stand-in for Word's automation interface (Microsoft.Office.Interop.Word), outside code: a host
// program. There is no Word here: starting it fails as on a machine without Word (class not
// registered), which the callers catch. Only the members the suite names.
using System.Runtime.InteropServices;

namespace Microsoft.Office.Interop.Word
{
    public interface _Application
    {
        Documents Documents { get; }
        Document ActiveDocument { get; }
        void Quit();
    }

    public interface Documents
    {
        Document Open(object fileName);
    }

    public interface Document
    {
        Hyperlinks Hyperlinks { get; }
        void Close();
    }

    public interface Hyperlinks
    {
        int Count { get; }
    }

    public class Application : _Application
    {
        public Application()
        {
            throw new COMException("没有安装Word（类没有注册）", unchecked((int)0x80040154));
        }

        public Documents Documents
        {
            get { return null; }
        }

        public Document ActiveDocument
        {
            get { return null; }
        }

        public void Quit()
        {
        }
    }
}
