using System;
using log4net;

namespace Alvorio.ZTB.QingBiao.Log
{
    /// <summary>The bill checks' log (Golobal.Log), written through log4net under the name QingBiao.</summary>
    public class QDLog
    {
        private readonly ILog log = LogManager.GetLogger(typeof(QDLog).Assembly, "QingBiao");

        public void Error(string message)
        {
            log.Error(message);
        }

        public void Error(string message, Exception exception)
        {
            log.Error(message, exception);
        }

        public void Info(string message)
        {
            log.Info(message);
        }
    }
}
