using System.IO;

namespace MilaLia.Core.Extensions
{
    public static class Streams
    {
        /// <summary>
        /// All the bytes of the stream, from its start when it can seek.
        /// </summary>
        public static byte[] ToByteArray(this Stream stream)
        {
            if (stream.CanSeek)
                stream.Position = 0;
            using (var ms = new MemoryStream())
            {
                stream.CopyTo(ms);
                return ms.ToArray();
            }
        }
    }
}
