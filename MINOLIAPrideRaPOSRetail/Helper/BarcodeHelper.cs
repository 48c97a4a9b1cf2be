using System;
using System.Linq;
using System.Text;

namespace MINOLIA.PrideRa.POSRetail.Helper
{
    /// <summary>
    /// Encodes text as a Code 39 barcode: EncodedData holds one letter a bar or space, 't' narrow
    /// and 'w' wide, starting with a bar, with a narrow space between characters.
    /// </summary>
    public class BarcodeHelper
    {
        public enum BarcodeEnum { Code39 }

        public enum YesNoEnum { No, Yes }

        private const string Characters = "0123456789ABCDEFGHIJKLMNOPQRSTUVWXYZ-. $/+%";

        /// <summary>
        /// Bars and spaces of each character in Characters, then of '*', 1 standing for wide.
        /// </summary>
        private static readonly string[] Patterns =
        {
            "000110100", "100100001", "001100001", "101100000", "000110001", "100110000", "001110000", "000100101", "100100100", "001100100",
            "100001001", "001001001", "101001000", "000011001", "100011000", "001011000", "000001101", "100001100", "001001100", "000011100",
            "100000011", "001000011", "101000010", "000010011", "100010010", "001010010", "000000111", "100000110", "001000110", "000010110",
            "110000001", "011000001", "111000000", "010010001", "110010000", "011010000", "010000101", "110000100", "011000100", "010101000",
            "010100010", "010001010", "000101010", "010010100"
        };

        public BarcodeEnum BarcodeType { get; set; }
        public string Data { get; set; }
        public YesNoEnum CheckDigit { get; set; }
        public string EncodedData { get; private set; }
        public string HumanText { get; private set; }

        /// <summary>
        /// Fills EncodedData and HumanText from Data, in upper case, with the modulo 43 check
        /// character when CheckDigit is Yes.
        /// </summary>
        public void encode()
        {
            string text = (Data ?? string.Empty).ToUpperInvariant();
            if (text.Any(c => Characters.IndexOf(c) < 0))
                throw new ArgumentException("Code 39 cannot encode " + Data);
            if (CheckDigit == YesNoEnum.Yes)
                text += Characters[text.Sum(c => Characters.IndexOf(c)) % Characters.Length];

            StringBuilder encoded = new StringBuilder(Pattern('*'));
            foreach (char c in text)
                encoded.Append('t').Append(Pattern(c));
            EncodedData = encoded.Append('t').Append(Pattern('*')).ToString();
            HumanText = text;
        }

        private static string Pattern(char c)
        {
            return Patterns[c == '*' ? Characters.Length : Characters.IndexOf(c)].Replace('0', 't').Replace('1', 'w');
        }
    }
}
