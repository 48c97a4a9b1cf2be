using System;
using System.IO.Ports;
using MINOLIA.PrideRa.Entities;
using MINOLIA.PrideRa.POSRetail.Constants;

namespace MINOLIA.PrideRa.POSRetail.Helpers
{
    /// <summary>
    /// The customer display: two lines of 20 characters on the serial port PoleDisplayPortName
    /// names. With no port set, or no display attached, nothing happens.
    /// </summary>
    public static class PoleDisplayHelper
    {
        private const int Width = 20;
        private const string Clear = "\x0C";

        public static void ClearDisplay()
        {
            Write(Clear);
        }

        /// <summary>
        /// The first text on the top line; the second text and the amount, right-aligned, below.
        /// </summary>
        public static void DisplayItem(string line1, string line2, string amount)
        {
            amount = amount ?? string.Empty;
            int amountWidth = Math.Min(amount.Length, Width);
            Write(Clear + Fit(line1, Width) + Fit(line2, Width - amountWidth) + Fit(amount, amountWidth));
        }

        /// <summary>
        /// The line's product on top, its quantity and amount below.
        /// </summary>
        public static void DisplayOrderDetails(OrdersDetails line)
        {
            if (line == null)
                return;
            DisplayItem(line.ProductName, line.Quantity + " x " + line.OrderPrice.ToString("0.00"), line.Amount.ToString("0.00"));
        }

        private static string Fit(string text, int width)
        {
            text = text ?? string.Empty;
            return text.Length > width ? text.Substring(0, width) : text.PadRight(width);
        }

        private static void Write(string text)
        {
            try
            {
                if (string.IsNullOrEmpty(AppSession.PoleDisplayPortName))
                    return;
                using (SerialPort port = new SerialPort(AppSession.PoleDisplayPortName, 9600, Parity.None, 8, StopBits.One))
                {
                    port.WriteTimeout = 500;
                    port.Open();
                    port.Write(text);
                }
            }
            catch (Exception)
            {
                // No display attached: the sale goes on without it.
            }
        }
    }
}
