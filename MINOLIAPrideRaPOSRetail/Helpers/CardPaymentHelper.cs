using System;
using MINOLIA.PrideRa.Entities;

namespace MINOLIA.PrideRa.POSRetail.Helpers
{
    /// <summary>
    /// Framing fields for card terminal messages: STX header, length, version, transaction type,
    /// sender indicator and ETX.
    /// </summary>
    public class CardPaymentHelper
    {
        /// <summary>
        /// Header tag of the message
        /// </summary>
        public const String STX = "02";
        /// <summary>
        /// Length of the message
        /// </summary>
        public const String MessageLength = "37";
        public const String MsgVersion = "V16";
        /// <summary>
        /// 0x30 TT - Sale Full Amount
        /// </summary>
        public const String TTSaleFullPayment = "0x30";

        public char SenderIndicator = 'P';

        public const string ETX = "0x03";

        public bool SendRequestMessage(Orders order)
        {
            return true;
        }

        public bool ProcessResponse(byte[] Response)
        {
            return true;
        }
    }
}
