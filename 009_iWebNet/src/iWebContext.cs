/*
 * Holds one lazily created shared instance that carries a parameter dictionary, a logger, a CA
 * object and a PDF interface for the rest of the program.
 */
using System.Collections.Generic;
using System.Windows;
using Alvorio.ZTB.WebControls.EpDocShowCtl;
using log4net;

namespace iWebNet
{
    public class iWebContext
    {
        static iWebContext _instance;

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]

        private iWebContext()
        {
            Dic_Param = new Dictionary<string, string>();
        }

        public static iWebContext Instance
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]

            get
            {
                // The instance is created on the first read of Instance and reused after that.
                if (_instance == null)
                {
                    _instance = new iWebContext();
                }
                return _instance;
            }
        }

        /// <summary>
        /// 日志记录器
        /// </summary>
        public ILog myLogger;

        /// <summary>
        /// Created in the constructor, so it is not null unless someone replaces it.
        /// </summary>
        public Dictionary<string, string> Dic_Param;

        public AlvorioCaDotNet.CABase Cabase;

        public IPdf PDFBase;
    }
}
