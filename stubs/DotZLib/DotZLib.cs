// Replacement for the zlib wrapper DelSole.DotZLibCompressor.DotZLib (outside code): whole files
// are compressed to and from the zlib format (RFC 1950, a 2-byte header before the deflate data),
// handing the work on to SharpZipLib. Only the members the suite calls.
using System.IO;
using ICSharpCode.SharpZipLib.Zip.Compression;
using ICSharpCode.SharpZipLib.Zip.Compression.Streams;

namespace DelSole.DotZLibCompressor
{
    public static class DotZLib
    {
        /// <summary>Compresses sourceFile into destFile; both may name the same file.</summary>
        public static void Compress(string sourceFile, string destFile)
        {
            byte[] data = File.ReadAllBytes(sourceFile);
            using (var output = new MemoryStream())
            {
                using (var zlib = new DeflaterOutputStream(output, new Deflater(Deflater.DEFAULT_COMPRESSION)))
                {
                    zlib.IsStreamOwner = false;
                    zlib.Write(data, 0, data.Length);
                }
                File.WriteAllBytes(destFile, output.ToArray());
            }
        }

        /// <summary>Decompresses the zlib file sourceFile into destFile; both may name the same file.
        /// Data that is not zlib throws.</summary>
        public static void Decompress(string sourceFile, string destFile)
        {
            using (var output = new MemoryStream())
            {
                using (var zlib = new InflaterInputStream(new MemoryStream(File.ReadAllBytes(sourceFile))))
                {
                    zlib.CopyTo(output);
                }
                File.WriteAllBytes(destFile, output.ToArray());
            }
        }
    }
}
