/*
 * Holds framing constants for card terminal messages: a sender indicator, start and end markers,
 * length, version and transaction type. SendRequestMessage and ProcessResponse return true for any
 * order or response bytes without using them.
 */
using MINOLIA.PrideRa.BAL;
using MINOLIA.PrideRa.Entities;
using MINOLIA.PrideRa.POSFB;
using MINOLIA.PrideRa.POSFB.Constants;
using MINOLIA.PrideRa.POSFB.Helper;
using System;
using System.IO.Ports;
using System.Windows;

namespace MINOLIA.PrideRa.POSFB.Helpers
{
    public class CardPaymentHelper
    {
        public char SenderIndicator = 'P';
        public const string STX = "02";
        public const string MessageLength = "37";
        public const string MsgVersion = "V16";
        public const string TTSaleFullPayment = "0x30";
        public const string ETX = "0x03";

        public Boolean SendRequestMessage(Orders order)
        {
            return true;
        }

        public Boolean ProcessResponse(Byte[] Response)
        {
            return true;
        }
    }
}
