// Stand-in for ComponentAce's zlib port, which no registry serves: the zlib format (header,
// deflate, Adler-32) written by SharpZipLib's DeflaterOutputStream.
using System.IO;
using ICSharpCode.SharpZipLib.Zip.Compression;
using ICSharpCode.SharpZipLib.Zip.Compression.Streams;

namespace ComponentAce.Compression.Libs.zlib
{
    public sealed class zlibConst
    {
        public const int Z_DEFAULT_COMPRESSION = -1;
    }

    public class ZOutputStream : DeflaterOutputStream
    {
        public ZOutputStream(Stream output, int level) : base(output, new Deflater(level))
        {
        }
    }
}
