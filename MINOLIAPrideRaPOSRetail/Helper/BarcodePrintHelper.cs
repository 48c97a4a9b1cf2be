/*
 * Prints Code 39 barcode labels for products and separately switches the Windows default printer.
 * PrintBarcode encodes each product code with BarcodeHelper and draws the resulting narrow/wide
 * pattern as alternating black and white rectangles on an off-screen Canvas. It then sends that
 * canvas to the printer named in the InvoicePrinter setting, once per requested copy.
 * ChangeDefaultPrinter works independently through WMI, picking the first installed printer whose
 * name contains the given text.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Management;
using System.Printing;
using System.Windows.Controls;
using System.Windows.Shapes;
using MINOLIA.PrideRa.Entities;
using MINOLIA.PrideRa.POSRetail.Constants;

namespace MINOLIA.PrideRa.POSRetail.Helper
{
    public static class BarcodePrintHelper
    {
        public static void PrintBarcode(List<Products> Data, int NumberOfCopies = 1)
        {
            foreach (var item in Data)
            {
                // Each copy rebuilds and prints its own canvas; a NumberOfCopies of zero or less
                // prints nothing for that product.
                for (int i = 0; i < NumberOfCopies; i++)
                {
                    Canvas canvas = new Canvas();
                    BarcodeHelper barcode = new BarcodeHelper();
                    barcode.BarcodeType = BarcodeHelper.BarcodeEnum.Code39;
                    barcode.Data = item.ProductCode;
                    barcode.CheckDigit = BarcodeHelper.YesNoEnum.Yes;
                    barcode.encode();

                    int narrow = 1;
                    int wide = 2 * narrow;
                    // Each character of EncodedData stands for one element: 't' is a one-unit bar
                    // and 'w' is a two-unit bar.
                    string d = barcode.EncodedData;
                    int dlen = d.Length;
                    int left = 26;
                    int top = 10;
                    // state flips on every element, starting with black, so bars and gaps
                    // interleave; for "twt" the loop draws black width 1 at x=26, white width 2 at
                    // x=27, then black width 1 at x=29.
                    int state = 0;
                    for (int j = 0; j < dlen; j++)
                    {
                        Rectangle rec = new Rectangle();
                        rec.Height = 25;
                        if (state == 0)
                        {
                            state = 1;
                            rec.Fill = new System.Windows.Media.SolidColorBrush(System.Windows.Media.Colors.Black);
                        }
                        else
                        {
                            state = 0;
                            rec.Fill = new System.Windows.Media.SolidColorBrush(System.Windows.Media.Colors.White);
                        }
                        Canvas.SetLeft(rec, left);
                        Canvas.SetTop(rec, top);
                        // Any character other than 't' or 'w' still adds a rectangle and flips the
                        // color, but it sets no width and leaves left unmoved.
                        if (d[j] == 't')
                        {
                            rec.Width = narrow;
                            left += narrow;
                        }
                        else if (d[j] == 'w')
                        {
                            rec.Width = wide;
                            left += wide;
                        }
                        canvas.Children.Add(rec);
                    }

                    // The break at the end makes this loop run at most once, so it acts only as a
                    // check on CheckPrinterAssigned; when that returns false, the label is built
                    // but never printed.
                    while (AppSession.CheckPrinterAssigned())
                    {
                        System.Windows.Controls.PrintDialog pd = new System.Windows.Controls.PrintDialog();
                        // A name containing a double backslash is treated as a network printer and
                        // matched by FullName across connection, local, shared and terminal-server
                        // queues; any other name is opened directly on the local print server.
                        if (POSRetail.Properties.Settings.Default.InvoicePrinter.Contains(@"\\"))
                        {
                            var printers = new[] {
                                EnumeratedPrintQueueTypes.Connections,
                                EnumeratedPrintQueueTypes.Local,
                                EnumeratedPrintQueueTypes.Shared,
                                EnumeratedPrintQueueTypes.TerminalServer}
                            ;
                            var printerServer = new LocalPrintServer();
                            var printQueues = printerServer.GetPrintQueues(printers);
                            pd.PrintQueue = printQueues.Where(x => x.FullName == POSRetail.Properties.Settings.Default.InvoicePrinter).FirstOrDefault();
                        }
                        else
                        {
                            pd.PrintQueue = new LocalPrintServer().GetPrintQueue(POSRetail.Properties.Settings.Default.InvoicePrinter);
                        }
                        PrintTicket pt = pd.PrintQueue.DefaultPrintTicket;
                        // The label page is 190 by 100 device-independent units (1/96 inch each),
                        // the same size the canvas is laid out to below.
                        pt.PageMediaSize = new PageMediaSize(190, 100);
                        pd.PrintTicket = pt;
                        // The label is never shown, so it is laid out on its page here; unlaid
                        // out, its bars have no size and print blank.
                        canvas.Measure(new System.Windows.Size(190, 100));
                        canvas.Arrange(new System.Windows.Rect(0, 0, 190, 100));
                        pd.PrintVisual(canvas, "Printing Barcode");
                        break;
                    }
                }

            }

        }
        public static void ChangeDefaultPrinter(string printerName)
        {
            // Win32_Printer lists every installed printer through WMI; the match is a
            // case-insensitive substring test on the trimmed name, so a short printerName can
            // select the first of several printers.
            using (ManagementObjectSearcher searcher = new ManagementObjectSearcher("SELECT * FROM Win32_Printer"))
            using (ManagementObjectCollection objectCollection = searcher.Get())
            foreach (ManagementObject mo in objectCollection)
            {
                using (mo)
                if (mo["name"].ToString().Trim().ToLower().Contains(printerName.ToLower()))
                {
                    // Only the first matching printer is made the default; when nothing matches,
                    // the default stays unchanged.
                    mo.InvokeMethod("SetDefaultPrinter", new Object[] { printerName });
                    break;
                }
            }
        }
    }
}
