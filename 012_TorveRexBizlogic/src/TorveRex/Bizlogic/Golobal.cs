using log4net;

namespace TorveRex.Bizlogic
{
    /// <summary>The bid tool's log (log4net, configured by the program's .config when it has a log4net section).</summary>
    public static class Golobal
    {
        public static readonly ILog Log = LogManager.GetLogger("TorveRex");
    }
}
