// Stand-in for the CA key middleware's request of a browser page (AlvorioCaDotNet.TBFile.TBFileCAQuery),
// carried as JSON: body.qrinfo names the call (qrcodetype) and holds its data; the answer is the same
// object filled in. Only the fields the suite reads or writes.
using System.Collections.Generic;

namespace AlvorioCaDotNet.TBFile
{
    public partial class TBFileCAQuery
    {
        public TBFileCABody body;
    }

    public partial class TBFileCABody
    {
        public TBFileQrInfo qrinfo;
        public string qrstatus;
    }

    public partial class TBFileQrInfo
    {
        public string qrcodetype;
        public string platformcode;
        public CertObject certobject;
        public List<SignatureObject> signatureobjects = new List<SignatureObject>();
        public List<DecryptObject> decryptobjects = new List<DecryptObject>();
        public Dictionary<string, string> ext = new Dictionary<string, string>();
    }

    public partial class SignatureObject
    {
        public string org;
        public string signed;
        public string cert;
        public string desc;
    }

    public partial class DecryptObject
    {
        public string org;
        public string encryed;
    }
}
