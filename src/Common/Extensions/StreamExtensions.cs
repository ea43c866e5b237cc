using System;
using System.IO;

namespace Common.Extensions
{
    public static class StreamExtensions
    {
        /// <summary>
        /// Reads the bytes from the current stream and writes them to a byte array.
        /// </summary>
        /// <param name="stream">Current Stream.</param>
        /// <example>byte[] bytes = myStream.ReadToEnd();</example>
        /// <returns>A byte array containing the remaining contents of the Stream.</returns>
        public static byte[] ReadToEnd(this Stream stream)
        {
            // NOTE: MemoryStream is just a wrapper over byte[].  Writing into the stream is
            // expensive because it requires the array to be reallocated when the stream's
            // capacity is exceeded

            if (stream == null)
            {
                throw new ArgumentNullException(nameof(stream));
            }

            var originalPosition = 0L;

            // A seekable stream is read from position 0 whatever its current position, and the
            // position is restored in finally, even on exception. A non-seekable stream is read
            // from where it is.
            if (stream.CanSeek)
            {
                originalPosition = stream.Position;
                stream.Position = 0;
            }

            try
            {
                var readBuffer = new byte[4096];

                var totalBytesRead = 0;
                int bytesRead;

                while ((bytesRead = stream.Read(readBuffer, totalBytesRead, readBuffer.Length - totalBytesRead)) > 0)
                {
                    totalBytesRead += bytesRead;

                    // When the buffer is full, one byte is probed to tell the end apart from more
                    // data. E.g. with 5000 bytes, 4096 are read, the probe makes 4097 in an 8192
                    // buffer, 903 more follow, and the result is trimmed to 5000.
                    if (totalBytesRead == readBuffer.Length)
                    {
                        var nextByte = stream.ReadByte();
                        // At -1 the buffer is exactly full. The next Read asks for 0 bytes and
                        // returns 0, which ends the loop without trimming.
                        if (nextByte != -1)
                        {
                            var temp = new byte[readBuffer.Length * 2];
                            Buffer.BlockCopy(readBuffer, 0, temp, 0, readBuffer.Length);
                            Buffer.SetByte(temp, totalBytesRead, (byte)nextByte);
                            readBuffer = temp;
                            totalBytesRead++;
                        }
                    }
                }

                var buffer = readBuffer;
                // Trims to the bytes actually read.
                if (readBuffer.Length != totalBytesRead)
                {
                    buffer = new byte[totalBytesRead];
                    Buffer.BlockCopy(readBuffer, 0, buffer, 0, totalBytesRead);
                }
                return buffer;
            }
            finally
            {
                if (stream.CanSeek)
                {
                    stream.Position = originalPosition;
                }
            }
        }
    }
}
