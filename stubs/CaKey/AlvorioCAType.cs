// Stand-in for the CA key middleware's kinds (AlvorioCaDotNet.AlvorioCAType): how a file's signature is given.
namespace AlvorioCaDotNet
{
    public static class AlvorioCAType
    {
        /// <summary>The form of a file's signature: base64 (the one the key's SignData gives).</summary>
        public enum EpCreateTBFileHashMode
        {
            Base64Encode
        }
    }
}
