/*
 * Wraps the spooler functions of winspool.drv to send a byte array to a named printer unchanged.
 * Send opens the printer, starts a one-document job, writes the bytes and ends the job, and it
 * closes the handle in finally. OpenCashDrawer passes a fixed byte sequence through Send.
 */
using System;
using System.Runtime.InteropServices;

namespace MINOLIA.PrideRa.POSRetail.Printer
{
    /// <summary>
    /// Sends bytes to a printer as they are, through the Windows spooler.
    /// </summary>
    public static class RawPrinter
    {
        /// <summary>
        /// Sequential layout with Unicode strings matches the level-1 document info that
        /// StartDocPrinter reads when level 1 is passed. A null OutputFile sends the job to the
        /// printer rather than to a file, and the "RAW" data type makes the spooler pass the bytes
        /// on unaltered.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
        private class DocInfo
        {
            public string DocName = "PrideRa";
            public string OutputFile = null;
            public string DataType = "RAW";
        }

        [DllImport("winspool.drv", CharSet = CharSet.Unicode, SetLastError = true)]
        private static extern bool OpenPrinter(string printerName, out IntPtr printer, IntPtr defaults);

        [DllImport("winspool.drv", SetLastError = true)]
        private static extern bool ClosePrinter(IntPtr printer);

        [DllImport("winspool.drv", CharSet = CharSet.Unicode, SetLastError = true)]
        private static extern bool StartDocPrinter(IntPtr printer, int level, [In] DocInfo document);

        [DllImport("winspool.drv", SetLastError = true)]
        private static extern bool EndDocPrinter(IntPtr printer);

        [DllImport("winspool.drv", SetLastError = true)]
        private static extern bool WritePrinter(IntPtr printer, byte[] bytes, int count, out int written);

        /// <summary>
        /// The ESC/POS pulse that opens a cash drawer wired to the receipt printer.
        /// </summary>
        public static void OpenCashDrawer(string printerName)
        {
            Send(printerName, new byte[] { 0x1B, 0x70, 0x00, 0x19, 0xFA });
        }

        private static void Send(string printerName, byte[] bytes)
        {
            IntPtr printer;
            // If the printer cannot be opened, for example because of an unknown name, nothing is
            // sent and no error is raised.
            if (!OpenPrinter(printerName, out printer, IntPtr.Zero))
                return;
            try
            {
                int written;
                // The bytes are written and the document is ended only when a document was
                // started. ClosePrinter runs in either case.
                if (StartDocPrinter(printer, 1, new DocInfo()))
                {
                    WritePrinter(printer, bytes, bytes.Length, out written);
                    EndDocPrinter(printer);
                }
            }
            finally
            {
                ClosePrinter(printer);
            }
        }
    }
}
