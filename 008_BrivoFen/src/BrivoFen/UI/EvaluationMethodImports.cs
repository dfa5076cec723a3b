// The evaluation-method pages (frmFrame_CanShuSZ's files, frmBaseFormula) import namespaces that
// nothing in the first commit fills and from which they use nothing: the data layer's and the
// window library's helpers, the program logic's thread helpers, base classes and enums, and the
// typed data sets of the pages' own project. They are declared here so that the usings resolve
// (but for BrivoFen.UI.DataSet, a namespace that would hide the type DataSet from the other pages:
// frmBaseFormula's two usings of it are dropped instead).
namespace Alvorio.Data.Component { }
namespace AlvorioWinLib.Tool { }
namespace BrivoFen.Bizlogic.ThreadHelper { }
namespace BrivoFen.Bizlogic.BasicClass { }
namespace BrivoFen.Bizlogic.Enum { }
namespace BrivoFen.UI.Dataset { }

namespace BrivoFen.UI
{
    /// <summary>The names of the evaluation method's tables in an exported method file (DataSet XML).</summary>
    public static class DbTableName
    {
        public const string PingBiao_Parameter = "PingBiao_Parameter";
        public const string PingBiao_PFD = "PingBiao_PFD";
        public const string PingBiao_ZB_FBTK = "PingBiao_ZB_FBTK";
    }
}
