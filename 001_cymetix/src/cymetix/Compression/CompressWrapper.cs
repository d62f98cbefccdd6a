/*
 * Gzip-compresses or decompresses a whole stream in memory, copying in 64 KB chunks and returning
 * the result as a new MemoryStream. Both methods first set the input's Position to 0, so the input
 * must be seekable.
 */
using System;
using System.IO;
using System.IO.Compression;

namespace cymetix.Compression
{
    public class CompressWrapper
    {
        const int buffSize = 65536;
        public static MemoryStream Compress(Stream inputStream)
        {
            inputStream.Position = 0;
            Byte[] buff = new Byte[buffSize];

            using (MemoryStream compressedms = new MemoryStream())
            {
                // leaveOpen is true so compressedms survives disposal of the GZipStream. That
                // disposal writes the final gzip data, which is why ToArray runs only after this
                // inner using block ends.
                using (GZipStream Compressor = new GZipStream(compressedms, CompressionMode.Compress, true))
                {
                    while (true)
                    {
                        int read = inputStream.Read(buff, 0, buffSize);
                        if (0 == read) break;
                        Compressor.Write(buff, 0, read);
                    }
                }
                return new MemoryStream(compressedms.ToArray());
            }
        }

        public static MemoryStream Decompress(Stream inputStream)
        {
            inputStream.Position = 0; using (MemoryStream decompressedStream = new MemoryStream())
            {
                // leaveOpen is false, so disposing the decompressor also closes the caller's input
                // stream.
                using (GZipStream decompressor = new GZipStream(inputStream, CompressionMode.Decompress, false))
                {
                    Byte[] buffer = new Byte[buffSize];
                    while (true)
                    {
                        int read = decompressor.Read(buffer, 0, buffSize);
                        if (0 == read) break;
                        decompressedStream.Write(buffer, 0, read);
                    }
                    return new MemoryStream(decompressedStream.ToArray());
                }
            }
        }
    }
}
