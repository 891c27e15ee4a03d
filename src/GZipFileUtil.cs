/*
 * GZip-compresses and decompresses whole byte arrays in memory and returns a new array each time.
 */
using System.IO;
using System.IO.Compression;

/// <summary>
/// GZip for compressed packet bodies and voice data.
/// </summary>
public static class GZipFileUtil
{
    public static byte[] Compress(byte[] bytes)
    {
        MemoryStream output = new MemoryStream();
        using (GZipStream gzip = new GZipStream(output, CompressionMode.Compress))
        {
            gzip.Write(bytes, 0, bytes.Length);
        }
        // This is read after the using block because disposing the GZip stream flushes its last
        // block into output, and ToArray still works once output is closed.
        return output.ToArray();
    }

    public static byte[] Uncompress(byte[] bytes)
    {
        MemoryStream output = new MemoryStream();
        using (GZipStream gzip = new GZipStream(new MemoryStream(bytes), CompressionMode.Decompress))
        {
            gzip.CopyTo(output);
        }
        return output.ToArray();
    }
}
