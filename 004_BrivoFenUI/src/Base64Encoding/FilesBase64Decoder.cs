using System;
using System.IO;

namespace Base64Encoding.FilesEncoding
{
    /// <summary>
    /// Writes base64 text back as the file it encodes (the final file's data element as its
    /// package, ucZBDYFinalFileCreateInfo).
    /// </summary>
    public class FilesBase64Decoder
    {
        private readonly string text;
        private readonly string file;

        public FilesBase64Decoder(string base64Text, string outputFile)
        {
            text = base64Text;
            file = outputFile;
        }

        /// <summary>Decodes the text into the output file (written anew).</summary>
        public void Decode()
        {
            File.WriteAllBytes(file, Convert.FromBase64String(text));
        }
    }
}
