using System;
using System.IO;

namespace Talsaria.Helpdesk.Infraestrutura.WebSocket
{
    /// <summary>
    /// Reads and writes the numbers of a WebSocket frame. The frame uses network (big-endian)
    /// order, which callers ask for with isLittleEndian false.
    /// </summary>
    public static class BinaryReaderWriter
    {
        /// <summary>
        /// Reads exactly length bytes; a stream that ends first throws EndOfStreamException.
        /// </summary>
        public static byte[] ReadExactly(int length, Stream stream)
        {
            var buffer = new byte[length];
            int offset = 0;
            while (offset < length)
            {
                int read = stream.Read(buffer, offset, length - offset);
                if (read <= 0)
                    throw new EndOfStreamException($"Unexpected end of stream after {offset} of {length} bytes.");
                offset += read;
            }
            return buffer;
        }

        public static ushort ReadUShortExactly(Stream stream, bool isLittleEndian)
        {
            return BitConverter.ToUInt16(InOrder(ReadExactly(2, stream), isLittleEndian), 0);
        }

        public static ulong ReadULongExactly(Stream stream, bool isLittleEndian)
        {
            return BitConverter.ToUInt64(InOrder(ReadExactly(8, stream), isLittleEndian), 0);
        }

        public static void WriteUShort(ushort value, Stream stream, bool isLittleEndian)
        {
            var bytes = InOrder(BitConverter.GetBytes(value), isLittleEndian);
            stream.Write(bytes, 0, bytes.Length);
        }

        /// <summary>
        /// Turns bytes between the stream's order and the machine's; the swap is its own inverse.
        /// </summary>
        private static byte[] InOrder(byte[] bytes, bool isLittleEndian)
        {
            if (BitConverter.IsLittleEndian != isLittleEndian)
                Array.Reverse(bytes);
            return bytes;
        }
    }
}
