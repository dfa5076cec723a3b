// Stand-in for the CA key middleware's certificate data carried in a browser request (CertObject).
namespace AlvorioCaDotNet.TBFile
{
    public partial class CertObject
    {
        public string sn;
        public string cn;
        public string dn;
        public string skid;
        public string yxq;
        public string signcert;
        public string decryptcert;
        public string devicenum;
        public string dognum;
        public string devcompany;
    }
}
