/*
 * Draws and prints the point-of-sale slips for an order: the customer receipt, a kitchen ticket
 * and a tax invoice. A daily report is printed as a scaled WPF visual. For each slip, a public
 * method stores the order, and for kitchen tickets the remarks, in static fields. It then creates
 * a PrintDocument, wires one of the private PrintPage handlers and calls Print. Each handler lays
 * the page out by hand with GDI+ calls. It moves a running y coordinate down the page and looks up
 * product and measurement details in the AppSession lists. Because the handlers read the static
 * fields, those fields must be assigned before Print is called.
 */
using MINOLIA.PrideRa.BAL;
using MINOLIA.PrideRa.Entities;
using MINOLIA.PrideRa.POSRetail.Constants;
using MINOLIA.PrideRa.POSRetail.Helper;
using MINOLIA.PrideRa.POSRetail.Properties;
using System;
using System.Data;
using System.Drawing;
using System.Drawing.Imaging;
using System.Drawing.Printing;
using System.Linq;
using System.Printing;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Forms;
using Image = System.Drawing.Image;
using FontStyle = System.Drawing.FontStyle;
using Size = System.Windows.Size;

namespace MINOLIA.PrideRa.POSRetail.Helper
{
    /// <summary>
    /// Holds no instance state of its own; every print method goes through the two static fields
    /// below, so all instances share them.
    /// </summary>
    public class ReceiptPrintHelper
    {
        /// <summary>
        /// The order being printed, set by PrintReceipt, PrintToKitchen or PrintTaxInvoice and read
        /// by the matching page handler while Print runs. A later call overwrites it for every
        /// instance.
        /// </summary>
        static Orders _order;
        /// <summary>
        /// Free-text remarks for the kitchen ticket, set only by PrintToKitchen and drawn at the
        /// foot of that ticket.
        /// </summary>
        static string _remarks;

        //<summary>
        //Prints the receipt in receipt printer.
        //</summary>
        public void PrintReceipt(Orders Order)
        {
            // Must be assigned before pd.Print(), because pd_PrintPage reads the order from this
            // static field rather than from its arguments.
            _order = Order;
            // The break at the end means the body runs at most once. Nothing prints when
            // CheckPrinterAssigned returns false.
            while (AppSession.CheckPrinterAssigned())
            {
                // Number of receipt copies from configuration. Each copy is a separate print job,
                // and a count of zero or less prints nothing.
                short ReceiptCount = MINOLIA.PrideRa.Utilities.GlobalConfigurations.AppConfiguration.ReceiptCount();

                for (int i = 0; i < ReceiptCount; i++)
                {
                    // A new PrintDocument per copy, disposed after its job, so the handler is
                    // attached once per document and each page is drawn once.
                    using (PrintDocument pd = new PrintDocument())
                    {
                        System.Windows.Forms.PrintDialog dialog = new System.Windows.Forms.PrintDialog();
                        dialog.AllowPrintToFile = true;
                        dialog.AllowSomePages = true;
                        dialog.PrinterSettings.MinimumPage = 1;
                        dialog.PrinterSettings.MaximumPage = 1;
                        dialog.PrinterSettings.FromPage = 1;
                        dialog.PrinterSettings.ToPage = 1;

                        dialog.Document = pd;

                        // pd_PrintPage does all the drawing; without this handler the job would
                        // come out blank.
                        pd.PrintPage += new PrintPageEventHandler(pd_PrintPage);
                        // Receipts go to the printer named in the InvoicePrinter setting, not to
                        // the system default.
                        pd.PrinterSettings.PrinterName = MINOLIA.PrideRa.POSRetail.Properties.Settings.Default.InvoicePrinter;
                        // Print raises PrintPage on this thread before it returns. An exception
                        // from the handler, such as a failed Single lookup, therefore comes out of
                        // PrintReceipt, which does not catch it.
                        pd.Print();
                    }
                }
                break;
            }

        }

        //<summary>
        //Print Settings for receipt printer.
        //</summary>
        void pd_PrintPage(object sender, PrintPageEventArgs ev)
        {
            // Draws one receipt page from top to bottom: logo, shop header, receipt number, item
            // rows with any happy-hour and line discounts, the totals block, payment, cashier,
            // date and time, and the thank-you text. Content runs from x 10 to x 287. Nothing sets
            // HasMorePages, so a long order is clipped at the foot of the page.
            Graphics g = ev.Graphics;

            Brush brush = Brushes.Black;
            // Font names do not match their sizes: normalFont is 18 pt, normalFont12 is 10 pt and
            // normalFont11 is 9 pt, all Times New Roman.
            Font normalFont = new Font("Times New Roman", 18, FontStyle.Regular, GraphicsUnit.Point);
            Font fontBold = new Font("Times New Roman", 12, FontStyle.Bold, GraphicsUnit.Point);
            Font normalFont12 = new Font("Times New Roman", 10, FontStyle.Regular, GraphicsUnit.Point);
            Font normalFont11 = new Font("Times New Roman", 9, FontStyle.Regular, GraphicsUnit.Point);
            Font italicFont = new Font("Times New Roman", 9, FontStyle.Italic, GraphicsUnit.Point);

            Pen blackPen = new Pen(Brushes.Black);
            // Dotted rules separate the sections of the slip.
            blackPen.DashStyle = System.Drawing.Drawing2D.DashStyle.Dot;

            // rowHeight is the step between text rows, width is the left margin (10), and size is
            // the 280-unit width used for centred header boxes.
            int rowHeight = 19;
            int x = 45;
            int y = 0;
            int width = 10;
            int size = 280;

            StringFormat centerAlmt = new StringFormat();
            centerAlmt.Alignment = StringAlignment.Center;
            StringFormat rightAlmt = new StringFormat();
            rightAlmt.Alignment = StringAlignment.Far;
            StringFormat rightAlmt2 = new StringFormat();
            rightAlmt2.Alignment = StringAlignment.Far;
            // Right and bottom alignment inside a box. Money columns line up on their right edge
            // whatever the number of digits.
            rightAlmt2.LineAlignment = StringAlignment.Far;

            string ServiceTaxValue = string.Empty;
            Rectangle headerRect = new Rectangle(width, y, size, 35);
            try
            {
                // Loads logo.jpg from the app logo folder and draws it 100×50 at x 90. Any
                // failure, such as a missing or unreadable file, is swallowed so the receipt still
                // prints.
                using (Image logoImage = Image.FromFile(AppSession.AppLogoPath + "logo.jpg"))
                    g.DrawImage(logoImage, 90, y, 100, 50);
                // Runs only when the logo was drawn. Without a logo the shop name starts at the
                // top of the page instead of 55 units down.
                y += 55;
            }
            catch { }
            g.DrawString(AppSession.ShopName, fontBold, brush, new Rectangle(width, y, size, 35), centerAlmt);
            y += rowHeight;
            headerRect = new Rectangle(width, y, size, 60);
            // The stored address can hold the two characters backslash and n; they are turned into
            // real line breaks. The 60-high box allows about three lines before the y step of 59.
            g.DrawString(AppSession.ShopAddress.Replace(@"\n", Environment.NewLine), normalFont11, brush, headerRect, centerAlmt);
            y += rowHeight + 40;

            headerRect = new Rectangle(width, y, size, 35);
            g.DrawString("RECEIPT", normalFont, brush, headerRect, centerAlmt);
            y += rowHeight + 10;
            // Full-width dotted rule from x 10 to x 287, the same span as every other full rule on
            // the slip.
            g.DrawLine(blackPen, new System.Drawing.Point(width, y), new System.Drawing.Point(287, y));

            x = width;
            y += 10;
            g.DrawString("Receipt #", normalFont11, brush, x, y);
            // x 114 is the value column for the label/value pairs: receipt number, cashier, date
            // and time.
            x = 114;
            g.DrawString(_order.OrderNumber.ToString(), normalFont11, brush, x, y);

            y += rowHeight;
            g.DrawLine(blackPen, new System.Drawing.Point(width, y), new System.Drawing.Point(287, y));

            x = width;
            y += 10;

            g.DrawString("Item", normalFont12, brush, x, y);
            x = 160;
            g.DrawString("Qty", normalFont12, brush, x, y);
            x = 200;
            g.DrawString("Price", normalFont12, brush, x, y);
            x = 245;
            g.DrawString("Total", normalFont12, brush, x, y);

            y += rowHeight;
            string productName = "";
            Rectangle rightrectAlign;
            g.DrawLine(blackPen, new System.Drawing.Point(width, y), new System.Drawing.Point(287, y));
            y += rowHeight;
            // One row per order line, plus an extra row for a happy-hour discount and another for
            // a line discount when they apply.
            foreach (OrdersDetails orderdetail in _order.OrdersDetailsList)
            {
                var productID = orderdetail.ProductID;
                // Single throws if the product ID matches no product or more than one, so every
                // ordered product must appear exactly once in AppSession.ProductsList.
                var ProductName = AppSession.ProductsList.Where(a => a.UniqueID == productID).Select(a => a.ProductName).Single();
                // Several products sharing one name are treated as sizes of the same item, and the
                // size is then added to the printed name.
                bool productSizeExist = AppSession.ProductsList.Where(a => a.ProductName == ProductName).Count() > 1;


                if (!productSizeExist)
                {
                    // Names longer than 25 characters are cut. A 30-character name prints as its
                    // first 25 characters followed by "..".
                    productName = orderdetail.ProductName.Count() > 25 ? orderdetail.ProductName.Substring(0, 25) + ".." : orderdetail.ProductName;
                }
                else
                {
                    var ProductSizeID = AppSession.ProductsList.Where(a => a.UniqueID == productID).Select(a => a.ProductMeasurementID).Single();
                    var MeasurementName = AppSession.MeasurementList.Where(a => a.UniqueID == ProductSizeID).Select(a => a.MeasurementName).Single();

                    if (orderdetail.ProductName.Count() > 20)
                    {
                        // Example: a 24-character name with measurement "Large" prints as the
                        // first 20 characters, then ".(Large)". Measurement names are cut to 9
                        // characters.
                        productName = orderdetail.ProductName.Substring(0, 20) + ".(" + (MeasurementName.Count() > 9 ? MeasurementName.Substring(0, 9) : MeasurementName) + ")";
                    }
                    else
                    {
                        productName = orderdetail.ProductName + "(" + (MeasurementName.Count() > 9 ? MeasurementName.Substring(0, 9) : MeasurementName) + ")";
                    }

                }

                // Quantity is printed as stored; unit price and line amount use two decimals, e.g.
                // 4.5 prints as 4.50.
                string qty = orderdetail.Quantity.ToString();
                string price = orderdetail.UnitPrice.ToString("0.00");
                string total = orderdetail.Amount.ToString("0.00");
                x = width;
                g.DrawString(productName, normalFont11, brush, x, y);
                x += 160;
                g.DrawString(qty, normalFont11, brush, x, y);
                x += 20;
                // The price box spans x 186–231 and rows y−4 to y+15. With bottom alignment, the
                // figure sits on the same line as the left-drawn text.
                rightrectAlign = new Rectangle(186, y - 4, 45, rowHeight);
                g.DrawString(price, normalFont11, brush, rightrectAlign, rightAlmt2);
                x += 47;
                rightrectAlign = new Rectangle(236, y - 4, 45, rowHeight);
                g.DrawString(total, normalFont11, brush, rightrectAlign, rightAlmt2);

                // The Single above has already shown that this product exists, so FirstOrDefault
                // finds it here.
                var product = AppSession.ProductsList.Where(a => a.UniqueID == orderdetail.ProductID).FirstOrDefault();
                // Shown only during happy hour for products with a non-zero happy-hour price.
                // Example: unit price 5.00, happy-hour price 4.00, quantity 2 prints −1.00 per
                // unit and −2.00 for the line.
                if (AppSession.IsHappyHour && product.HappyHourPrice != default(Decimal))
                {
                    y += rowHeight;
                    x = width;
                    g.DrawString("Happy Hour Discount", italicFont, brush, x, y);
                    x += 180;
                    rightrectAlign = new Rectangle(186, y - 4, 45, rowHeight);
                    g.DrawString("-" + (product.UnitPrice - product.HappyHourPrice).ToString("0.00"), normalFont11, brush, rightrectAlign, rightAlmt2);
                    x += 47;
                    rightrectAlign = new Rectangle(236, y - 4, 45, rowHeight);
                    g.DrawString("-" + ((product.UnitPrice - product.HappyHourPrice) * orderdetail.Quantity).ToString("0.00"), normalFont11, brush, rightrectAlign, rightAlmt2);
                }

                // A zero DiscountValue means no discount row. Any type other than "percentage",
                // compared without regard to case, is treated as a fixed amount per unit.
                if (orderdetail.DiscountValue != default(Decimal))
                {
                    y += rowHeight;
                    x = width;
                    // Percentage example: quantity 3, unit price 4.00, value 10 gives "10%
                    // Discount", −0.40 and −1.20. Fixed example: value 0.50 gives "$0.50
                    // Discount", −0.50 and −1.50.
                    string discountVal = orderdetail.DiscountType.ToLower().Equals("percentage") ? orderdetail.DiscountValue.ToString("0") + "%"
                        : "$" + orderdetail.DiscountValue.ToString("0.00");
                    string discountPrice = orderdetail.DiscountType.ToLower().Equals("percentage") ? (orderdetail.UnitPrice * (orderdetail.DiscountValue / 100)).ToString("0.00")
                        : orderdetail.DiscountValue.ToString("0.00");
                    string discountTotal = orderdetail.DiscountType.ToLower().Equals("percentage") ? ((orderdetail.Quantity * orderdetail.UnitPrice) * (orderdetail.DiscountValue / 100)).ToString("0.00")
                        : ((orderdetail.Quantity * orderdetail.DiscountValue)).ToString("0.00");
                    g.DrawString(discountVal + " Discount", italicFont, brush, x, y);
                    x += 180;
                    rightrectAlign = new Rectangle(186, y - 4, 45, rowHeight);
                    g.DrawString("-" + discountPrice, normalFont11, brush, rightrectAlign, rightAlmt2);
                    x += 47;
                    rightrectAlign = new Rectangle(236, y - 4, 45, rowHeight);
                    g.DrawString("-" + discountTotal, normalFont11, brush, rightrectAlign, rightAlmt2);
                }
                // Moves down after the item and any discount rows, so the next item starts on a
                // fresh row.
                y += rowHeight;
            }
            y += 10;
            g.DrawLine(blackPen, new System.Drawing.Point(width, y), new System.Drawing.Point(287, y));

            x = 90;
            y += 8;
            g.DrawString("Sub Total", normalFont11, brush, x, y);
            rightrectAlign = new Rectangle(210, y, 71, rowHeight);
            g.DrawString(_order.SubTotal.ToString("$ 0.00"), normalFont11, brush, rightrectAlign, rightAlmt2);
            // Line discounts and happy-hour discounts are summed into one "Discounts (-)" row,
            // printed only when the sum is non-zero.
            if (_order.Discount + _order.HappyHoursDiscount != default(Decimal))
            {
                x = 90;
                y += rowHeight;
                g.DrawString("Discounts (-)", normalFont11, brush, x, y);
                rightrectAlign = new Rectangle(210, y, 71, rowHeight);
                g.DrawString((_order.Discount + _order.HappyHoursDiscount).ToString("$ 0.00"), normalFont11, brush, rightrectAlign, rightAlmt2);
            }
            // The whole-bill discount has its own row, printed only when non-zero.
            if (_order.TotalDiscount != default(Decimal))
            {
                x = 90;
                y += rowHeight;
                g.DrawString("Total Bill Disc. (-)", normalFont11, brush, x, y);
                rightrectAlign = new Rectangle(210, y, 71, rowHeight);
                g.DrawString(_order.TotalDiscount.ToString("$ 0.00"), normalFont11, brush, rightrectAlign, rightAlmt2);
            }
            if (_order.ServiceTax != default(Decimal))
            {
                x = 90;
                y += rowHeight;
                var strvalue = string.Empty;
                // The label depends on the service tax type, trimmed and compared without regard
                // to case. A type other than "dollar" or "percentage" leaves the label empty, so
                // the row reads just " (+)".
                if (_order.ServiceTaxType.Trim().ToLower().Equals("dollar"))
                {
                    ServiceTaxValue = "$" + _order.ServiceTaxValue.ToString();
                    strvalue = ServiceTaxValue + " SVC";
                }
                else if (_order.ServiceTaxType.Trim().ToLower().Equals("percentage"))
                {
                    // The "#" format drops decimals and zeros: 10 prints as "10%" and 7.5 rounds
                    // to "8%".
                    ServiceTaxValue = _order.ServiceTaxValue.ToString("#") + "%";
                    strvalue = ServiceTaxValue + " SVC";
                }

                // The amount printed on the right is the order's computed ServiceTax, not the rate
                // shown in the label.
                g.DrawString(strvalue + " (+)", normalFont11, brush, x, y);
                rightrectAlign = new Rectangle(210, y, 71, rowHeight);
                g.DrawString(_order.ServiceTax.ToString("$ 0.00"), normalFont11, brush, rightrectAlign, rightAlmt2);
            }

            if (_order.GST != default(Decimal))
            {
                x = 90;
                y += rowHeight;

                // The label uses the session GST rate, while the amount comes from the order. If
                // the rate changed after the order was totalled, the two can differ.
                g.DrawString("GST @ " + AppSession.GSTPercent + "% (+)", normalFont11, brush, x, y);
                rightrectAlign = new Rectangle(210, y, 71, rowHeight);
                g.DrawString(_order.GST.ToString("$ 0.00"), normalFont11, brush, rightrectAlign, rightAlmt2);
            }

            // The rounding adjustment is printed only when non-zero, in the "$ 0.00" format.
            if (_order.RoundedAmount != default(Decimal))
            {
                x = 90;
                y += rowHeight;
                g.DrawString("Rounding", normalFont11, brush, x, y);
                rightrectAlign = new Rectangle(210, y, 71, rowHeight);
                g.DrawString(_order.RoundedAmount.ToString("$ 0.00"), normalFont11, brush, rightrectAlign, rightAlmt2);
            }

            y += rowHeight;
            // A short rule from x 190 to 287, over the figures column only, sets off the amount
            // due.
            g.DrawLine(blackPen, new System.Drawing.Point(width + 180, y), new System.Drawing.Point(287, y));

            x = 90;
            y += 8;
            g.DrawString("Amount due", normalFont11, brush, x, y);
            rightrectAlign = new Rectangle(210, y, 71, rowHeight);
            g.DrawString(_order.Total.ToString("$ 0.00"), normalFont11, brush, rightrectAlign, rightAlmt2);
            x = 90;
            y += rowHeight;
            g.DrawString("Cash", normalFont11, brush, x, y);
            rightrectAlign = new Rectangle(210, y, 71, rowHeight);
            g.DrawString(_order.PaidAmount.ToString("$ 0.00"), normalFont11, brush, rightrectAlign, rightAlmt2);

            x = 90;
            y += rowHeight;
            g.DrawString("Change", normalFont11, brush, x, y);
            rightrectAlign = new Rectangle(210, y, 71, rowHeight);
            // Change is worked out here and not stored. Example: paid 20.00, total 17.35 prints $
            // 2.65; an underpayment prints a negative value.
            g.DrawString((_order.PaidAmount - _order.Total).ToString("$ 0.00"), normalFont11, brush, rightrectAlign, rightAlmt2);

            y += rowHeight;
            g.DrawLine(blackPen, new System.Drawing.Point(width, y), new System.Drawing.Point(287, y));

            x = width;
            y += 8;
            g.DrawString("Cashier", normalFont11, brush, x, y);
            x = 114;

            // Looks up the order's cashier account with blank filters. A null result prints an
            // empty name rather than failing.
            var _adminUserAccount = UserAccountBL.GetItem(_order.AdminUserAccountID, string.Empty, string.Empty, string.Empty, DateTime.MinValue, DateTime.MinValue);
            string adminUserAccount = _adminUserAccount != null ? string.Format("{0} {1}", _adminUserAccount.FirstName, _adminUserAccount.LastName) : string.Empty;
            g.DrawString(adminUserAccount, normalFont11, brush, x, y);

            x = width;
            y += rowHeight;
            g.DrawString("Date", normalFont11, brush, x, y);
            x = 114;
            // An order with no creation date, DateTime.MinValue, is stamped with the current date
            // instead.
            g.DrawString(_order.CreatedDate != DateTime.MinValue ? _order.CreatedDate.ToShortDateString() : DateTime.Now.ToShortDateString(),
                normalFont11, brush, x, y);

            x = width;
            y += rowHeight;
            g.DrawString("Time", normalFont11, brush, x, y);
            x = 114;
            // "hh:mm ss tt" is a 12-hour clock with a space before the seconds. For example,
            // 14:05:09 prints as "02:05 09 PM".
            g.DrawString(_order.CreatedDate != DateTime.MinValue ? _order.CreatedDate.ToString("hh:mm ss tt") : DateTime.Now.ToString("hh:mm ss tt"),
                normalFont11, brush, x, y);
            y += rowHeight;
            g.DrawLine(blackPen, new System.Drawing.Point(width, y), new System.Drawing.Point(287, y));
            y += rowHeight;
            x = width + 30;
            headerRect = new Rectangle(width, y, size, 50);
            // The thank-you text gets the same backslash-n to line-break conversion as the
            // address, centred in a 280×50 box.
            g.DrawString(AppSession.ThankyouMessage.Replace(@"\n", Environment.NewLine), normalFont11, brush, headerRect, centerAlmt);

        }

        //<summary>
        //Print the order items to kitchen printer.
        //</summary>
        public void PrintToKitchen(Orders Order, string Remarks)
        {
            // Any failure, including one thrown while the page is drawn, is shown to the cashier.
            try
            {
                // Both static fields must be set before Print, because pd_PrintKitchenPage reads
                // the order and remarks from them.
                _order = Order;
                _remarks = Remarks;
                while (AppSession.CheckPrinterAssigned())
                {
                    using (PrintDocument pd = new PrintDocument())
                    {
                        System.Windows.Forms.PrintDialog dialog = new System.Windows.Forms.PrintDialog();
                        dialog.AllowPrintToFile = true;
                        dialog.AllowSomePages = true;
                        dialog.Document = pd;
                        pd.PrintPage += new PrintPageEventHandler(pd_PrintKitchenPage);
                        // Kitchen tickets go to the printer named in the BarcodePrinter setting,
                        // as one copy.
                        pd.PrinterSettings.PrinterName = MINOLIA.PrideRa.POSRetail.Properties.Settings.Default.BarcodePrinter;
                        pd.Print();
                    }
                    break;
                }
            }
            catch (Exception ex)
            {
                // Only a fixed message is shown; the exception details are not displayed or passed
                // on.
                App.ShowErrorMessageBox("The order could not be printed to the kitchen. Please check the kitchen printer.", "PrideRa");
            }
        }

        //<summary>
        //Print Settings for kitchen printer.
        //</summary>
        void pd_PrintKitchenPage(object sender, PrintPageEventArgs ev)
        {
            // Draws the kitchen ticket: logo, title, print time, then each item with quantity and
            // size, then the remarks. There are no prices or totals, and missing products or sizes
            // print blank instead of throwing.
            Graphics g = ev.Graphics;

            Brush brush = Brushes.Black;
            Font fontBold = new Font("Times New Roman", 18, FontStyle.Regular, GraphicsUnit.Point);
            Font fontBold2 = new Font("Times New Roman", 13, FontStyle.Regular, GraphicsUnit.Point);
            Font normalFont11 = new Font("Times New Roman", 11, FontStyle.Regular, GraphicsUnit.Point);

            Pen blackPen = new Pen(Brushes.Black);
            blackPen.DashStyle = System.Drawing.Drawing2D.DashStyle.Dot;

            // Same 10-unit left margin and 280 width as the receipt, but the page starts 20 units
            // down.
            int x = 21;
            int y = 20;
            int width = 10;
            int size = 280;

            try
            {
                // Logo failures are swallowed. Unlike the receipt, y is not moved here, so the
                // title lands at the same place with or without a logo.
                using (Image logoImage = Image.FromFile(AppSession.AppLogoPath + "logo.jpg"))
                    g.DrawImage(logoImage, 90, y, 100, 50);
            }
            catch { }


            StringFormat centerAlmt = new StringFormat();
            centerAlmt.Alignment = StringAlignment.Center;
            StringFormat rightAlmt = new StringFormat();
            rightAlmt.Alignment = StringAlignment.Far;
            x = 21;
            y = y + 50;
            Rectangle headerRect = new Rectangle(width, y, size, 35);
            g.DrawString("Kitchen Receipt", fontBold, brush, headerRect, centerAlmt);
            int rowValHeight = 19;
            x = width;
            y += 30;
            g.DrawLine(blackPen, new System.Drawing.Point(width, y), new System.Drawing.Point(287, y));
            y += 5;
            // The time printed is when the ticket is printed, not the order's creation time.
            g.DrawString("Time : " + DateTime.Now.ToString("hh:mm ss tt"), normalFont11, brush, x, y);
            x = width;
            y += 25;
            g.DrawString("Item", fontBold2, brush, x, y);
            x = 155;
            g.DrawString("Qty", fontBold2, brush, x, y);
            x = 190;
            g.DrawString("Size", fontBold2, brush, x, y);
            y += 22;
            g.DrawLine(blackPen, new System.Drawing.Point(width, y), new System.Drawing.Point(287, y));
            y += 20;
            foreach (OrdersDetails orderdetail in _order.OrdersDetailsList)
            {
                // Names longer than 20 characters print as the first 20 characters followed by
                // "..".
                string productName = orderdetail.ProductName.Count() > 20 ? orderdetail.ProductName.Substring(0, 20) + ".." : orderdetail.ProductName;
                string qty = orderdetail.Quantity.ToString();
                string MeasurementName = "";

                // A product not found in the session list gives Guid.Empty, which leaves the size
                // column blank. Duplicate product IDs still make Single throw.
                Guid MeasurementID = !AppSession.ProductsList.Where(a => a.UniqueID == orderdetail.ProductID).Any() ? Guid.Empty : AppSession.ProductsList.Where(a => a.UniqueID == orderdetail.ProductID).Select(a => a.ProductMeasurementID).Single();

                if (!MeasurementID.Equals(Guid.Empty))
                    MeasurementName = AppSession.MeasurementList.Where(a => a.UniqueID == MeasurementID).Select(a => a.MeasurementName).Single();
                // Sizes longer than 15 characters print as their first 15 characters followed by
                // "..".
                MeasurementName = MeasurementName.Count() > 15 ? MeasurementName.Substring(0, 15) + ".." : MeasurementName;
                x = width;
                g.DrawString(productName, normalFont11, brush, x, y);
                x += 155;
                g.DrawString(qty, normalFont11, brush, x, y);
                x += 35;
                g.DrawString(MeasurementName, normalFont11, brush, x, y);
                y += rowValHeight;
            }
            y += 10;
            g.DrawLine(blackPen, new System.Drawing.Point(width, y), new System.Drawing.Point(287, y));

            y += 15;
            x = 115;
            g.DrawString("Remarks", normalFont11, brush, x, y);

            x = width;
            // Leaves two rows of space under the "Remarks" heading before the text.
            y = y + 2 * rowValHeight;
            // Remarks wrap inside a 280×150 box. Text beyond that height is cut off.
            g.DrawString(_remarks, normalFont11, brush, new Rectangle(width, y, 280, 150), StringFormat.GenericTypographic);

        }

        //<summary>
        //Prints the tax invoice.
        //</summary>
        public void PrintTaxInvoice(Orders Order)
        {
            // Needed before Print, because pd_PrintTaxInvoice reads the order from the static
            // field. One copy is printed, whatever the receipt-count setting.
            _order = Order;
            while (AppSession.CheckPrinterAssigned())
            {
                using (PrintDocument pd = new PrintDocument())
                {
                    System.Windows.Forms.PrintDialog dialog = new System.Windows.Forms.PrintDialog();
                    dialog.AllowPrintToFile = true;
                    dialog.AllowSomePages = true;
                    dialog.PrinterSettings.MinimumPage = 1;
                    dialog.PrinterSettings.MaximumPage = 1;
                    dialog.PrinterSettings.FromPage = 1;
                    dialog.PrinterSettings.ToPage = 1;

                    dialog.Document = pd;

                    // Same printer and flow as PrintReceipt, but drawn by pd_PrintTaxInvoice.
                    pd.PrintPage += new PrintPageEventHandler(pd_PrintTaxInvoice);
                    pd.PrinterSettings.PrinterName = MINOLIA.PrideRa.POSRetail.Properties.Settings.Default.InvoicePrinter;
                    pd.Print();
                }
                break;
            }

        }

        //<summary>
        //Print Settings for tax invoice.
        //</summary>
        void pd_PrintTaxInvoice(object sender, PrintPageEventArgs ev)
        {
            // Follows the receipt layout, with these differences: it adds a table number row,
            // allows 30-character plain names, has no cash or change rows, and takes the cashier
            // from the current session user.
            Graphics g = ev.Graphics;

            Brush brush = Brushes.Black;
            Font normalFont = new Font("Times New Roman", 18, FontStyle.Regular, GraphicsUnit.Point);
            Font fontBold = new Font("Times New Roman", 12, FontStyle.Bold, GraphicsUnit.Point);
            Font normalFont12 = new Font("Times New Roman", 10, FontStyle.Regular, GraphicsUnit.Point);
            Font normalFont11 = new Font("Times New Roman", 9, FontStyle.Regular, GraphicsUnit.Point);
            Font italicFont = new Font("Times New Roman", 9, FontStyle.Italic, GraphicsUnit.Point);

            Pen blackPen = new Pen(Brushes.Black);
            blackPen.DashStyle = System.Drawing.Drawing2D.DashStyle.Dot;

            int rowHeight = 19;
            int x = 45;
            int y = 0;
            int width = 10;
            int size = 280;

            StringFormat centerAlmt = new StringFormat();
            centerAlmt.Alignment = StringAlignment.Center;
            StringFormat rightAlmt = new StringFormat();
            rightAlmt.Alignment = StringAlignment.Far;
            StringFormat rightAlmt2 = new StringFormat();
            rightAlmt2.Alignment = StringAlignment.Far;
            rightAlmt2.LineAlignment = StringAlignment.Far;

            string ServiceTaxValue = string.Empty;
            Rectangle headerRect = new Rectangle(width, y, size, 35);
            try
            {
                using (Image logoImage = Image.FromFile(AppSession.AppLogoPath + "logo.jpg"))
                    g.DrawImage(logoImage, 90, y, 100, 50);
                y += 55;
            }
            catch { }
            g.DrawString(AppSession.ShopName, fontBold, brush, new Rectangle(width, y, size, 35), centerAlmt);
            y += rowHeight;
            headerRect = new Rectangle(width, y, size, 60);
            g.DrawString(AppSession.ShopAddress.Replace(@"\n", Environment.NewLine), normalFont11, brush, headerRect, centerAlmt);
            y += rowHeight + 40;

            headerRect = new Rectangle(width, y, size, 35);
            g.DrawString("RECEIPT", normalFont, brush, headerRect, centerAlmt);
            y += rowHeight + 10;
            g.DrawLine(blackPen, new System.Drawing.Point(width, y), new System.Drawing.Point(287, y));

            x = width;
            y += 10;
            g.DrawString("Receipt #", normalFont11, brush, x, y);
            x = 114;
            g.DrawString(_order.OrderNumber.ToString(), normalFont11, brush, x, y);

            x = width;
            y += rowHeight;
            g.DrawString("Table #", normalFont11, brush, x, y);
            x = 114;
            // TableNumber is drawn directly as a string, not converted like the order number.
            g.DrawString(_order.TableNumber, normalFont11, brush, x, y);

            y += rowHeight;
            g.DrawLine(blackPen, new System.Drawing.Point(width, y), new System.Drawing.Point(287, y));

            x = width;
            y += 10;

            g.DrawString("Item", normalFont12, brush, x, y);
            x = 160;
            g.DrawString("Qty", normalFont12, brush, x, y);
            x = 200;
            g.DrawString("Price", normalFont12, brush, x, y);
            x = 245;
            g.DrawString("Total", normalFont12, brush, x, y);

            y += rowHeight;
            g.DrawLine(blackPen, new System.Drawing.Point(width, y), new System.Drawing.Point(287, y));
            y += rowHeight;
            string productName = "";
            Rectangle rightrectAlign;
            foreach (OrdersDetails orderdetail in _order.OrdersDetailsList)
            {
                var productID = orderdetail.ProductID;
                var ProductName = AppSession.ProductsList.Where(a => a.UniqueID == productID).Select(a => a.ProductName).Single();
                bool productSizeExist = AppSession.ProductsList.Where(a => a.ProductName == ProductName).Count() > 1;


                if (!productSizeExist)
                {
                    // Plain names are cut at 30 characters here, against 25 on the receipt. For
                    // example, a 35-character name prints as 30 characters and "..".
                    productName = orderdetail.ProductName.Count() > 30 ? orderdetail.ProductName.Substring(0, 30) + ".." : orderdetail.ProductName;
                }
                else
                {
                    var ProductSizeID = AppSession.ProductsList.Where(a => a.UniqueID == productID).Select(a => a.ProductMeasurementID).Single();
                    var MeasurementName = AppSession.MeasurementList.Where(a => a.UniqueID == ProductSizeID).Select(a => a.MeasurementName).Single();

                    if (orderdetail.ProductName.Count() > 20)
                    {
                        productName = orderdetail.ProductName.Substring(0, 20) + ".(" + (MeasurementName.Count() > 9 ? MeasurementName.Substring(0, 9) : MeasurementName) + ")";
                    }
                    else
                    {
                        productName = orderdetail.ProductName + "(" + (MeasurementName.Count() > 9 ? MeasurementName.Substring(0, 9) : MeasurementName) + ")";
                    }

                }

                string qty = orderdetail.Quantity.ToString();
                string price = orderdetail.UnitPrice.ToString("0.00");
                string total = orderdetail.Amount.ToString("0.00");
                x = width;
                g.DrawString(productName, normalFont11, brush, x, y);
                x += 160;
                g.DrawString(qty, normalFont11, brush, x, y);
                x += 20;
                rightrectAlign = new Rectangle(186, y - 4, 45, rowHeight);
                g.DrawString(price, normalFont11, brush, rightrectAlign, rightAlmt2);
                x += 47;
                rightrectAlign = new Rectangle(236, y - 4, 45, rowHeight);
                g.DrawString(total, normalFont11, brush, rightrectAlign, rightAlmt2);

                // Found by the earlier Single lookup, so product is not null here.
                var product = AppSession.ProductsList.Where(a => a.UniqueID == orderdetail.ProductID).FirstOrDefault();
                if (AppSession.IsHappyHour && product.HappyHourPrice != default(Decimal))
                {
                    y += rowHeight;
                    x = width;
                    g.DrawString("Happy Hour Discount", italicFont, brush, x, y);
                    x += 180;
                    rightrectAlign = new Rectangle(186, y - 4, 45, rowHeight);
                    g.DrawString("-" + (product.UnitPrice - product.HappyHourPrice).ToString("0.00"), normalFont11, brush, rightrectAlign, rightAlmt2);
                    x += 47;
                    rightrectAlign = new Rectangle(236, y - 4, 45, rowHeight);
                    g.DrawString("-" + ((product.UnitPrice - product.HappyHourPrice) * orderdetail.Quantity).ToString("0.00"), normalFont11, brush, rightrectAlign, rightAlmt2);
                }

                if (orderdetail.DiscountValue != default(Decimal))
                {
                    y += rowHeight;
                    x = width;
                    string discountVal = orderdetail.DiscountType.ToLower().Equals("percentage") ? orderdetail.DiscountValue.ToString("0") + "%"
                        : "$" + orderdetail.DiscountValue.ToString("0.00");
                    string discountPrice = orderdetail.DiscountType.ToLower().Equals("percentage") ? (orderdetail.UnitPrice * (orderdetail.DiscountValue / 100)).ToString("0.00")
                        : orderdetail.DiscountValue.ToString("0.00");
                    string discountTotal = orderdetail.DiscountType.ToLower().Equals("percentage") ? ((orderdetail.Quantity * orderdetail.UnitPrice) * (orderdetail.DiscountValue / 100)).ToString("0.00")
                        : ((orderdetail.Quantity * orderdetail.DiscountValue)).ToString("0.00");
                    g.DrawString(discountVal + " Discount", italicFont, brush, x, y);
                    x += 180;
                    rightrectAlign = new Rectangle(186, y - 4, 45, rowHeight);
                    g.DrawString("-" + discountPrice, normalFont11, brush, rightrectAlign, rightAlmt2);
                    x += 47;
                    rightrectAlign = new Rectangle(236, y - 4, 45, rowHeight);
                    g.DrawString("-" + discountTotal, normalFont11, brush, rightrectAlign, rightAlmt2);
                }
                y += rowHeight;
            }
            y += 10;
            g.DrawLine(blackPen, new System.Drawing.Point(width, y), new System.Drawing.Point(287, y));

            x = 90;
            y += 8;
            g.DrawString("Sub Total", normalFont11, brush, x, y);
            rightrectAlign = new Rectangle(210, y, 71, rowHeight);
            g.DrawString(_order.SubTotal.ToString("$ 0.00"), normalFont11, brush, rightrectAlign, rightAlmt2);
            if (_order.Discount + _order.HappyHoursDiscount != default(Decimal))
            {
                x = 90;
                y += rowHeight;
                g.DrawString("Discounts (-)", normalFont11, brush, x, y);
                rightrectAlign = new Rectangle(210, y, 71, rowHeight);
                g.DrawString((_order.Discount + _order.HappyHoursDiscount).ToString("$ 0.00"), normalFont11, brush, rightrectAlign, rightAlmt2);
            }
            if (_order.TotalDiscount != default(Decimal))
            {
                x = 90;
                y += rowHeight;
                g.DrawString("Total Bill Disc. (-)", normalFont11, brush, x, y);
                rightrectAlign = new Rectangle(210, y, 71, rowHeight);
                g.DrawString(_order.TotalDiscount.ToString("$ 0.00"), normalFont11, brush, rightrectAlign, rightAlmt2);
            }
            if (_order.ServiceTax != default(Decimal))
            {
                x = 90;
                y += rowHeight;
                var strvalue = string.Empty;
                if (_order.ServiceTaxType.Trim().ToLower().Equals("dollar"))
                {
                    ServiceTaxValue = "$" + _order.ServiceTaxValue.ToString();
                    strvalue = ServiceTaxValue + " SVC";
                }
                else if (_order.ServiceTaxType.Trim().ToLower().Equals("percentage"))
                {
                    ServiceTaxValue = _order.ServiceTaxValue.ToString("#") + "%";
                    strvalue = ServiceTaxValue + " SVC";
                }

                g.DrawString(strvalue + " (+)", normalFont11, brush, x, y);
                rightrectAlign = new Rectangle(210, y, 71, rowHeight);
                g.DrawString(_order.ServiceTax.ToString("$ 0.00"), normalFont11, brush, rightrectAlign, rightAlmt2);
            }

            if (_order.GST != default(Decimal))
            {
                x = 90;
                y += rowHeight;

                g.DrawString("GST @ " + AppSession.GSTPercent + "% (+)", normalFont11, brush, x, y);
                rightrectAlign = new Rectangle(210, y, 71, rowHeight);
                g.DrawString(_order.GST.ToString("$ 0.00"), normalFont11, brush, rightrectAlign, rightAlmt2);
            }

            if (_order.RoundedAmount != default(Decimal))
            {
                x = 90;
                y += rowHeight;
                g.DrawString("Rounding", normalFont11, brush, x, y);
                rightrectAlign = new Rectangle(210, y, 71, rowHeight);
                g.DrawString(_order.RoundedAmount.ToString("$ 0.00"), normalFont11, brush, rightrectAlign, rightAlmt2);
            }

            y += rowHeight;
            g.DrawLine(blackPen, new System.Drawing.Point(width + 180, y), new System.Drawing.Point(287, y));

            x = 90;
            y += 8;
            g.DrawString("Amount due", normalFont11, brush, x, y);
            rightrectAlign = new Rectangle(210, y, 71, rowHeight);
            // The invoice ends its totals at the amount due; payment and change are not shown.
            g.DrawString(_order.Total.ToString("$ 0.00"), normalFont11, brush, rightrectAlign, rightAlmt2);

            y += rowHeight;
            g.DrawLine(blackPen, new System.Drawing.Point(width, y), new System.Drawing.Point(287, y));

            x = width;
            y += 8;
            g.DrawString("Cashier", normalFont11, brush, x, y);
            x = 114;

            // Prints the first name of the user signed in now, which can differ from the user who
            // created the order.
            g.DrawString(string.Format("{0}", AppSession.CurrentAdminUser.FirstName), normalFont11, brush, x, y);

            x = width;
            y += rowHeight;
            g.DrawString("Date", normalFont11, brush, x, y);
            x = 114;
            g.DrawString(_order.CreatedDate != DateTime.MinValue ? _order.CreatedDate.ToShortDateString() : DateTime.Now.ToShortDateString(),
                normalFont11, brush, x, y);

            x = width;
            y += rowHeight;
            g.DrawString("Time", normalFont11, brush, x, y);
            x = 114;
            g.DrawString(_order.CreatedDate != DateTime.MinValue ? _order.CreatedDate.ToString("hh:mm ss tt") : DateTime.Now.ToString("hh:mm ss tt"),
                normalFont11, brush, x, y);
            y += rowHeight;
            g.DrawLine(blackPen, new System.Drawing.Point(width, y), new System.Drawing.Point(287, y));
            y += rowHeight;
            x = width + 30;
            headerRect = new Rectangle(width, y, size, 50);
            g.DrawString(AppSession.ThankyouMessage.Replace(@"\n", Environment.NewLine), normalFont11, brush, headerRect, centerAlmt);

        }

        //<summary>
        //Prints the daily report
        //</summary>
        public void PrintDailyReport(ScrollViewer PrintElement)
        {
            // Uses the WPF print dialog, unlike the slip methods. If the dialog is cancelled,
            // nothing is printed and the element is left unchanged.
            System.Windows.Controls.PrintDialog printDialog = new System.Windows.Controls.PrintDialog();
            if (printDialog.ShowDialog() == true)
            {
                // The page's printable area comes from the queue and the ticket the user chose in
                // the dialog.
                PrintCapabilities capabilities = printDialog.PrintQueue.GetPrintCapabilities(printDialog.PrintTicket);

                //Get scale of the print wrt to screen of WPF visual
                double scale = Math.Min(capabilities.PageImageableArea.ExtentWidth / PrintElement.ActualWidth, capabilities.PageImageableArea.ExtentHeight / PrintElement.ActualHeight); ;

                //Transform the Visual to scale; the on-screen transform is put back after printing
                System.Windows.Media.Transform screenTransform = PrintElement.LayoutTransform;
                // One uniform scale for both axes keeps the aspect ratio. For example, an area of
                // 768×1056 and an element of 1000×800 give min(0.768, 1.32) = 0.768.
                PrintElement.LayoutTransform = new System.Windows.Media.ScaleTransform(scale, scale);

                //get the size of the printer page
                Size sz = new Size(capabilities.PageImageableArea.ExtentWidth, capabilities.PageImageableArea.ExtentHeight);

                //update the layout of the visual to the printer page size.
                PrintElement.Measure(sz);
                // Lays the scaled element out at the page's printable origin and size so that it
                // is rendered as a single page.
                PrintElement.Arrange(new Rect(new System.Windows.Point(capabilities.PageImageableArea.OriginWidth, capabilities.PageImageableArea.OriginHeight), sz));

                //now print the visual to printer to fit on the one page.
                printDialog.PrintVisual(PrintElement, "Report Printing");
                // Puts the on-screen transform back, so the element returns to its normal look
                // after the print call.
                PrintElement.LayoutTransform = screenTransform;
            }
        }
    }
}
