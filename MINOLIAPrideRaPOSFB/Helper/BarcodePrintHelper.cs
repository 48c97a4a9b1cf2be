/*
 * Draws Code 39 barcode labels on WPF canvases in code and sends each one straight to the
 * configured invoice printer. For every product, and for every copy of it, a new label is built.
 * The bar pattern from BarcodeHelper becomes alternating black and white rectangles, and the
 * barcode text, product name, colour and size are placed as text lines under the bars. The label
 * is then printed as a 190 by 100 page. A separate method uses WMI to make a printer the Windows
 * default.
 */
using MINOLIA.PrideRa.BAL;
using MINOLIA.PrideRa.Entities;
using MINOLIA.PrideRa.POSFB.Constants;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Media;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Shapes;
using System.Printing;
using System.Management;


using System.Drawing.Printing;

namespace MINOLIA.PrideRa.POSFB.Helper
{
    public static class BarcodePrintHelper
    {
        /// <summary>
        /// Each copy is a separate label and a separate print job, so three products at two copies
        /// make six jobs. A NumberOfCopies of zero or less prints nothing.
        /// </summary>
        public static void PrintBarcode(List<Products> Data, Int32 NumberOfCopies = 1)
        {
            Int32 NumberOfCopiesIndex = 0;

            foreach (Products product in Data)
            {
                for (NumberOfCopiesIndex = 0; NumberOfCopiesIndex < NumberOfCopies; NumberOfCopiesIndex++)
                {
                    Canvas CurrentBarcodeLabel = new Canvas();
                    BarcodeHelper b = new BarcodeHelper();

                    // Wide bars are twice the width of narrow ones. Changing narrow rescales the
                    // whole symbol, which is drawn from x = 26.
                    Int32 narrow = 1;
                    Int32 wide = 2 * narrow;

                    //Generate Code 39

                    b.BarcodeType = BarcodeHelper.BarcodeEnum.Code39;
                    b.Data = product.ProductCode;
                    b.CheckDigit = BarcodeHelper.YesNoEnum.Yes;
                    // encode must run before EncodedData and HumanText are read, because they are
                    // only read after it.
                    b.encode();

                    //Add barcode and human text to canvas

                    String data1 = b.EncodedData;
                    String data2 = b.HumanText;

                    Int32 len = data1.Length;

                    Int32 x = 26;
                    Int32 y = 10;
                    Int32 count=0;


                    // Each character of EncodedData is one bar, and the colour flips on every
                    // character, starting with black. For example, "wtw" gives a black bar 2 wide
                    // at x 26, a white bar 1 wide at 28 and a black bar 2 wide at 29, leaving x at
                    // 31. Any other character still adds a bar and flips the colour, but sets no
                    // width and leaves x unchanged.
                    for (int i = 0; i < len; i++)
                    {
                        Rectangle bar = new Rectangle();

                        bar.Height = 25;

                        if (count == 0)
                        {
                            count = 1;
                            bar.Fill = new System.Windows.Media.SolidColorBrush(System.Windows.Media.Colors.Black);
                        }

                        else
                        {
                            count = 0;
                            bar.Fill = new System.Windows.Media.SolidColorBrush(System.Windows.Media.Colors.White);
                        }

                        Canvas.SetLeft(bar, x);
                        Canvas.SetTop(bar, y);

                        if (data1[i] == 't')
                        {
                            bar.Width = narrow;
                            x += narrow;
                        }
                        else if (data1[i] == 'w')
                        {
                            bar.Width = wide;
                            x += wide;
                        }

                        CurrentBarcodeLabel.Children.Add(bar);
                    }

                    //Set Human Text

                    TextBlock tb = new TextBlock();
                    tb.Text = data2;

                    tb.FontSize = 15;
                    tb.FontFamily = new System.Windows.Media.FontFamily("Courier New");

                    Rect rc = new Rect(0, 0, 0, 0);
                    tb.Arrange(rc);

                    Canvas.SetLeft(tb, 50);
                    // Bars run from y 10 to 35. Below them, the text lines sit 15 apart at 35, 50,
                    // 65 and 80, matching the 15-point font.
                    Canvas.SetTop(tb, y + 25);

                    CurrentBarcodeLabel.Children.Add(tb);

                    TextBlock ProductName = new TextBlock();
                    ProductName.Text = product.ProductName;

                    ProductName.FontSize = 15;
                    ProductName.FontFamily = new System.Windows.Media.FontFamily("Courier New");

                    Rect rcproductName = new Rect(0, 0, 0, 0);
                    ProductName.Arrange(rcproductName);

                    Canvas.SetLeft(ProductName, 27);
                    Canvas.SetTop(ProductName, y + 40);

                    CurrentBarcodeLabel.Children.Add(ProductName);

                    TextBlock ProductColor = new TextBlock();
                    // Colour and size names are fetched through ProductColorBL and
                    // ProductMeasurementBL rather than the AppSession lists.
                    ProductColor.Text = ProductColorBL.GetItem(product.ProductColorID, string.Empty).ColorName;

                    ProductColor.FontSize = 15;
                    ProductColor.FontFamily = new System.Windows.Media.FontFamily("Courier New");

                    Rect rcProductColor = new Rect(0, 0, 0, 0);
                    ProductColor.Arrange(rcProductColor);

                    Canvas.SetLeft(ProductColor, 27);
                    Canvas.SetTop(ProductColor, y + 55);

                    CurrentBarcodeLabel.Children.Add(ProductColor);

                    TextBlock ProductSize = new TextBlock();
                    ProductSize.Text = ProductMeasurementBL.GetItem(product.ProductMeasurementID, string.Empty).MeasurementName;

                    ProductSize.FontSize = 15;
                    ProductSize.FontFamily = new System.Windows.Media.FontFamily("Courier New");

                    Rect rcProductSize = new Rect(0, 0, 0, 0);
                    ProductSize.Arrange(rcProductSize);

                    Canvas.SetLeft(ProductSize, 27);
                    Canvas.SetTop(ProductSize, y + 70);

                    CurrentBarcodeLabel.Children.Add(ProductSize);

                    PrinterSettings settings = new PrinterSettings();
                    String PrinterText = settings.PrinterName;

                    // The break makes this loop run at most once. If no printer is assigned, the
                    // label is built but never printed.
                    while (AppSession.CheckPrinterAssigned())
                    {
                        PrintDialog printDialog = new PrintDialog();

                        // A setting containing a double backslash is treated as a network printer
                        // path. That name is matched against FullName across local, shared,
                        // connected and terminal-server queues. Other names are opened directly on
                        // the local print server.
                        if (Properties.Settings.Default.InvoicePrinter.Contains(@"\\"))
                        {
                            LocalPrintServer localPrintServer = new LocalPrintServer();

                            EnumeratedPrintQueueTypes[] enumerationFlags = { EnumeratedPrintQueueTypes.Local, EnumeratedPrintQueueTypes.Shared, EnumeratedPrintQueueTypes.Connections, EnumeratedPrintQueueTypes.TerminalServer };
                            PrintQueueCollection print_queues = localPrintServer.GetPrintQueues(enumerationFlags);

                            printDialog.PrintQueue = print_queues.Where(queue => queue.FullName == Properties.Settings.Default.InvoicePrinter).FirstOrDefault();
                        }
                        else
                        {
                            printDialog.PrintQueue = new LocalPrintServer().GetPrintQueue(Properties.Settings.Default.InvoicePrinter);
                        }

                        PrintTicket pt = printDialog.PrintQueue.DefaultPrintTicket;
                        // The default ticket's media size is replaced, so every label page is 190
                        // by 100 units, the same area used below to lay out the canvas.
                        pt.PageMediaSize = new PageMediaSize(190,100);

                        printDialog.PrintTicket = pt;

                        // The label is never shown, so it is laid out on its page here; unlaid
                        // out, its bars and text have no size and print blank.
                        CurrentBarcodeLabel.Measure(new Size(190, 100));
                        CurrentBarcodeLabel.Arrange(new Rect(0, 0, 190, 100));
                        printDialog.PrintVisual(CurrentBarcodeLabel, "Printing Barcode");
                        break;
                    }
                }
            }
        }
        /// <summary>
        /// Finds the first printer whose trimmed, lower-cased name contains the given name, also
        /// lower-cased, and asks WMI to set it as the default. Later matches are not tried, and
        /// nothing happens when none match.
        /// </summary>
        public static void ChangeDefaultPrinter(string printerName)
        {
            
            using (var searcher = new ManagementObjectSearcher("SELECT * FROM Win32_Printer"))
            // ***** get the printer list one time to reduce calls to the printer subsystem *****
            using (var printers = searcher.Get())
            foreach (ManagementObject printer in printers)
            {
                // Each ManagementObject is disposed when its pass of the loop ends, including the
                // pass that breaks.
                using (printer)
                if (printer["name"].ToString().Trim().ToLower().Contains(printerName.ToLower()))
                {
                    var rtnValue = printer.InvokeMethod("SetDefaultPrinter", new object[] { printerName });
                    break;
                }
            }

            return;
        }
    }
}
