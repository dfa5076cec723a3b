// frmNewZB.OkAndClose.cs imports two namespaces that nothing in the first commit fills and from which it
// uses nothing: the log helpers of the maker's core library (Alvorio.ZTB.Core, not in the repo)
// and the program logic's public helpers. They are declared here so that its usings resolve.
namespace Alvorio.ZTB.Core.Log4NetHelper
{
}

namespace BrivoFen.Bizlogic.Public
{
}
