// Stand-in for the CA key middleware's answer to making a final file (AlvorioCaDotNet.TBFile.RtnMsg):
// the code ("1" made, "0" failed, "-1" the encryption certificate is a signing one) and its text.
namespace AlvorioCaDotNet.TBFile
{
    public class RtnMsg
    {
        public string RtnCode = "0";
        public string RtnInfo = "";

        public override string ToString()
        {
            return RtnCode + " " + RtnInfo;
        }
    }
}
