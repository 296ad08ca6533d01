/*
 * Encodes and decodes RFC 6455 WebSocket frames on the server side. Read parses a frame's header,
 * extended length, optional mask and payload. It answers Ping with Pong and Close with Close,
 * skips Pong and Binary frames, and returns any other payload as UTF-8 text. Write sends one
 * unmasked final frame for a given opcode, and HandShake builds the 101 response from the client's
 * Sec-WebSocket-Key.
 */
using Talsaria.Helpdesk.Model.Enums;
using System;
using System.Diagnostics;
using System.IO;
using System.Net.Sockets;
using System.Security.Cryptography;
using System.Text;
using System.Text.RegularExpressions;

namespace Talsaria.Helpdesk.Infraestrutura.WebSocket
{
    public class WebSocketPacket
    {
        /// <summary>
        /// Lengths under 126 go in the second byte; lengths up to 65535 use marker 126 plus two
        /// big-endian bytes; larger lengths use 127 plus eight bytes. For example, 300 gives 126,
        /// 1, 44 (300/256 = 1, 300%256 = 44). The mask bit is never set, since server frames are
        /// sent unmasked.
        /// </summary>
        private static byte[] GetPackageData(int opCode, byte[] data, int offset, int length) 
        {
            var package = null as byte[];
            if (length < 126)
            {
                package = new byte[2 + length];
                package[1] = (byte)length;
            }
            else if (length <= ushort.MaxValue)
            {
                package = new byte[4 + length];
                package[1] = 126;
                package[2] = (byte)(length / 256);
                package[3] = (byte)(length % 256);
            }
            else
            {
                package = new byte[10 + length];
                package[1] = 127;
                // Fills bytes 9 down to 2 with base-256 digits, least significant last, stopping
                // once nothing remains; untouched bytes stay zero. For 70000: byte 9 = 112, byte 8
                // = 17, byte 7 = 1.
                var num = length;
                var divisor = 256;
                for (var i = 9; i > 1; i--)
                {
                    package[i] = (byte)(num % divisor);
                    num = num / divisor;
                    if (num == 0) break;
                }
            }

            package[0] = (byte)(opCode | 0x80); //Último package

            if (length > 0)
            {
                // The payload goes at the end, right after however many header bytes were used.
                Buffer.BlockCopy(data, offset, package, package.Length - length, length);
            }

            return package;
        }

        /// <summary>
        /// Takes the low seven bits of the second byte, where 126 or 127 mean a 2- or 8-byte
        /// extended length follows. Lengths above 2147483648 (2^31) are rejected.
        /// </summary>
        private static uint ReadLength(byte byte2, Stream stream)
        {
            byte lengthAindic = 127;
            var length = (uint)byte2 & (uint)lengthAindic;
            if (length == 126)
            {
                length = BinaryReaderWriter.ReadUShortExactly(stream, false);
            }
            else if (length == 127)
            {
                var longLength = BinaryReaderWriter.ReadULongExactly(stream, false);
                if (longLength > 2147483648u || longLength < 0)
                {
                    throw new ArgumentOutOfRangeException($"Payload length out of range. Min 0 max 2GB. Actual {longLength:#,##0} bytes.");
                }
                length = (uint)longLength;
            }
            return length;
        }

        /// <summary>
        /// Reads at most 64 KiB per call until length bytes arrive, and throws EndOfStreamException
        /// if a read returns nothing. A length of 0 yields an empty array without reading.
        /// </summary>
        private static byte[] ReadPayload(Stream stream, uint length, byte[] mask)
        {
            using (var ms = new MemoryStream())
            {
                var chunk = new byte[(int)Math.Min(length, 65536u)];
                long offset = 0;
                while (offset < length)
                {
                    var read = stream.Read(chunk, 0, (int)Math.Min(length - offset, chunk.Length));
                    if (read <= 0) throw new EndOfStreamException();
                    if (mask != null)
                    {
                        for (int i = 0; i < read; ++i)
                        {
                            // The mask index uses the position in the whole payload, not in the
                            // chunk, so unmasking stays aligned across chunks; the byte at offset
                            // 5 uses mask[1].
                            chunk[i] = (byte)(chunk[i] ^ mask[(offset + i) % 4]);
                        }
                    }
                    ms.Write(chunk, 0, read);
                    offset += read;
                }
                return ms.ToArray();
            }
        }

        /// <summary>
        /// Control and skipped frames jump back to readFrame, so one call returns the first frame
        /// with a readable payload.
        /// </summary>
        public static string Read(NetworkStream stream)
        {
            readFrame:
            var firstByte = (byte)stream.ReadByte();
            byte final = 128;
            byte opCodeMask = 15;

            bool isFinal = (firstByte & final) == final;
            int opCode = (firstByte & opCodeMask);

            var secondByte = (byte)stream.ReadByte();
            byte maskAsk = 128;
            bool isMasked = (secondByte & maskAsk) == maskAsk;
            uint length = ReadLength(secondByte, stream);
            var data = null as byte[];
            if (isMasked)
            {
                byte[] mask = BinaryReaderWriter.ReadExactly(4, stream);
                data = ReadPayload(stream, length, mask);

            }
            else
            {
                data = ReadPayload(stream, length, null);
            }
            // The close payload is echoed back in a Close frame, then EndOfStreamException ends
            // the caller's read loop.
            if (opCode == (int)OpCode.Close)
            {
                Write(stream, OpCode.Close, data);
                throw new EndOfStreamException();
            }
            // A Pong with the same payload answers the Ping, then the next frame is read.
            if (opCode == (int)OpCode.Ping)
            {
                Write(stream, OpCode.Pong, data);
                goto readFrame;
            }
            if (opCode == (int)OpCode.Pong || opCode == (int)OpCode.Binary)
            {
                goto readFrame;
            }
            return Encoding.UTF8.GetString(data);
        }

        public static void Write(NetworkStream stream, string message)
        {
            Debug.WriteLine(string.Format("Sending: {0}", message));
            var bytes = Encoding.UTF8.GetBytes(message);
            Write(stream, OpCode.Text, bytes);
        }

        public static void Write(NetworkStream stream, OpCode opCode, byte[] data)
        {
            var package = GetPackageData((int)opCode, data, 0, data.Length);
            stream.Write(package, 0, package.Length);
        }

        /// <summary>
        /// Sec-WebSocket-Accept is base64(SHA-1(key + the fixed RFC 6455 GUID)). The regex captures
        /// the rest of the key line and Trim removes the trailing carriage return; the empty line
        /// ends the headers.
        /// </summary>
        public static string HandShake(string request)
        {
            return "HTTP/1.1 101 Switching Protocols" + Environment.NewLine
            + "Connection: Upgrade" + Environment.NewLine
            + "Upgrade: websocket" + Environment.NewLine
            + "Sec-WebSocket-Accept: " + Convert.ToBase64String(SHA1.Create().ComputeHash(Encoding.UTF8.GetBytes(new Regex("Sec-WebSocket-Key: (.*)").Match(request).Groups[1].Value.Trim() + "258EAFA5-E914-47DA-95CA-C5AB0DC85B11"))) + Environment.NewLine
            + Environment.NewLine;
        }


    }
}
