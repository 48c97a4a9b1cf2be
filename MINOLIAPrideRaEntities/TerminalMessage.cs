using System;
using System.Linq;
using System.Text;

namespace MINOLIA.PrideRa.Entities
{
    /// <summary>
    /// The frame both card terminals exchange, written as hex text: each byte as two upper-case
    /// digits and a space, as the tills' ByteToHex writes what they receive. A frame is STX, the
    /// fields split by FS, ETX and the LRC, the XOR of every byte after STX up to ETX.
    /// </summary>
    internal static class TerminalMessage
    {
        public const byte STX = 0x02, ETX = 0x03;
        public const char FieldSeparator = (char)0x1C;

        public static string Frame(params object[] fields)
        {
            byte[] body = Encoding.ASCII.GetBytes(string.Join(FieldSeparator.ToString(), fields) + (char)ETX);
            return ToHex(new[] { STX }.Concat(body).Concat(new[] { Lrc(body) }));
        }

        public static string[] Fields(string hex)
        {
            byte[] bytes = ToBytes(hex);
            int start = Array.IndexOf(bytes, STX) + 1, end = Array.LastIndexOf(bytes, ETX);
            return Encoding.ASCII.GetString(bytes, start, end - start).Split(FieldSeparator);
        }

        /// <summary>
        /// True when the byte after the last ETX is the LRC of the bytes after STX up to ETX.
        /// </summary>
        public static bool HasValidLrc(string hex)
        {
            byte[] bytes = ToBytes(hex);
            int start = Array.IndexOf(bytes, STX) + 1, end = Array.LastIndexOf(bytes, ETX);
            return start > 0 && end >= start && end + 1 < bytes.Length
                && bytes[end + 1] == Lrc(bytes.Skip(start).Take(end - start + 1));
        }

        public static byte Lrc(System.Collections.Generic.IEnumerable<byte> bytes)
        {
            return bytes.Aggregate((byte)0, (lrc, b) => (byte)(lrc ^ b));
        }

        public static byte[] ToBytes(string hex)
        {
            return (hex ?? "").Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries).Select(h => Convert.ToByte(h, 16)).ToArray();
        }

        public static string ToHex(System.Collections.Generic.IEnumerable<byte> bytes)
        {
            return string.Concat(bytes.Select(b => b.ToString("X2") + " "));
        }

        /// <summary>
        /// An amount as whole cents, twelve digits.
        /// </summary>
        public static string Cents(decimal amount)
        {
            return ((long)Math.Round(amount * 100)).ToString("000000000000");
        }

        public static decimal Amount(string[] fields, int index)
        {
            long cents;
            return index < fields.Length && long.TryParse(fields[index], out cents) ? cents / 100m : 0;
        }

        public static string Text(string[] fields, int index)
        {
            return index < fields.Length ? fields[index].Trim() : "";
        }
    }
}
