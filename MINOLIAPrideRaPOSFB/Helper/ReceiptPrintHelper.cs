/*
 * Draws customer receipts, kitchen slips and tax invoices onto a narrow printed page with GDI+,
 * and prints a WPF report view scaled to fit one page. Each public print method first stores the
 * order, and for the kitchen the remarks, in static fields. It then attaches its private PrintPage
 * handler to a new PrintDocument aimed at a printer named in settings and calls Print, which
 * raises the handler that reads those fields back. Because the fields are static they are shared
 * by every instance, so a print has to finish before the next public call overwrites them. The
 * handlers place every line by hand, moving a y cursor down in fixed steps, and look up names,
 * sizes and prices in AppSession lists and the BL classes. No handler sets HasMorePages, so each
 * document prints as a single page.
 */
using System;
using System.Drawing;
using System.Drawing.Printing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using System.Linq;
using System.Management;
using MINOLIA.PrideRa.Entities;
using MINOLIA.PrideRa.BAL;
using MINOLIA.PrideRa.Utilities;
using MINOLIA.PrideRa.POSFB.Constants;
using System.Data;
using System.Printing;

namespace MINOLIA.PrideRa.POSFB.Helper
{
    public class ReceiptPrintHelper
    {
        /// <summary>
        /// Order being printed, set by each public method right before Print. The page handlers
        /// read it from here because the PrintPage event only passes sender and event args.
        /// </summary>
        private static Orders _order;
        /// <summary>
        /// Free-text note drawn at the foot of the kitchen slip. Only PrintToKitchen sets it, so it
        /// keeps the last value given.
        /// </summary>
        private static string _remarks;

        /// <summary>
        /// Prints the customer receipt ReceiptCount times to the invoice printer, but only when
        /// CheckPrinterAssigned returns true; otherwise nothing happens. Exceptions raised while
        /// drawing, such as a Single lookup that finds no product, are not caught here.
        /// </summary>
        public void PrintReceipt(Orders Order)
        {
            _order = Order;

            // Acts as an if: the break at the end stops the loop after one pass, whatever the
            // check would return next.
            while (AppSession.CheckPrinterAssigned())
            {
                // Number of copies. With 0 or a negative value the loop below prints nothing; with
                // 2 the handler runs twice and two identical pages come out.
                short printcount = GlobalConfigurations.AppConfiguration.ReceiptCount();

                for (int i = 0; i < printcount; i++)
                {
                    // A fresh document per copy, so each copy has exactly one PrintPage
                    // subscription and is disposed after printing.
                    using (PrintDocument pd = new PrintDocument())
                    {
                        PrintDialog PrintDialog1 = new PrintDialog();
                        PrintDialog1.AllowPrintToFile = true;
                        PrintDialog1.AllowSomePages = true;
                        PrintDialog1.Document = pd;

                        // The handler has to be attached before Print, because Print raises
                        // PrintPage and all drawing happens there.
                        pd.PrintPage += new PrintPageEventHandler(pd_PrintPage);
                        pd.PrinterSettings.PrinterName = POSFB.Properties.Settings.Default.InvoicePrinter;

                        pd.Print();
                    }
                }
                break;
            }
        }

        /// <summary>
        /// Draws one receipt page for _order at fixed positions sized for a page about 290 units
        /// wide. The page holds the logo and shop details, the receipt number, item rows with their
        /// discount lines, totals, payment, cashier and time, then the thank-you text. y is the
        /// running vertical cursor: each row draws at y and then moves it down.
        /// </summary>
        private void pd_PrintPage(object sender, System.Drawing.Printing.PrintPageEventArgs ev)
        {
            Graphics g = ev.Graphics;
            Brush pen = Brushes.Black;
            Font f18r = new Font("Times New Roman", 18, FontStyle.Regular, GraphicsUnit.Point);
            Font f12b = new Font("Times New Roman", 12, FontStyle.Bold, GraphicsUnit.Point);
            Font f10r = new Font("Times New Roman", 10, FontStyle.Regular, GraphicsUnit.Point);
            Font f9r = new Font("Times New Roman", 9, FontStyle.Regular, GraphicsUnit.Point);
            Font f9i = new Font("Times New Roman", 9, FontStyle.Italic, GraphicsUnit.Point);
            Pen dp = new Pen(Brushes.Black) { DashStyle = DashStyle.Dot };

            // Row height for the 9-point rows. Every variable-length section advances y by this
            // value, so changing it rescales the whole layout.
            Int32 spacing = 19;
            // width is used as the left margin (10) and height as the 280-unit width of the text
            // boxes. Dotted rules run from x 10 to 287.
            Int32 x = 45, y = 0, width = 10, height = 280;
            string servicetaxpercentcaption = string.Empty;
            Rectangle rect = new Rectangle(width, y, height, 35);

            StringFormat center = new StringFormat();
            center.Alignment = StringAlignment.Center;

            StringFormat right = new StringFormat();
            right.Alignment = StringAlignment.Far;

            // Right- and bottom-aligned, so numbers drawn into a box line up on its right edge
            // whatever their digit count.
            StringFormat bottom = new StringFormat();
            bottom.Alignment = StringAlignment.Far;
            bottom.LineAlignment = StringAlignment.Far;

            // The logo file is opened and disposed for each page, and a missing file throws here
            // before anything else is drawn. It fills 100x50 at x=90, so text starts at y=50.
            using (Image image = Image.FromFile(AppSession.ImagePathLocal + "logo.jpg"))
                g.DrawImage(image, 90, y, 100, 50);

            y = y + 50;

            // Stored text may hold the two characters backslash and n, and these are turned into
            // real line breaks. The shop name is drawn unboxed from x=45.
            g.DrawString(AppSession.ShopName.Replace("\\n", Environment.NewLine), f12b, pen, x, y);
            y = y + spacing;

            // The address box is 60 high, so y then moves down by spacing+40 (59) to clear it.
            rect = new Rectangle(width, y, height, 60);
            g.DrawString(AppSession.ShopAddress.Replace("\\n", Environment.NewLine), f9r, pen, rect, center);

            y = y + spacing + 40;
            rect = new Rectangle(width, y, height, 35);
            g.DrawString("RECEIPT", f18r, pen, rect, center);

            y = y + spacing + 10;
            g.DrawLine(dp, new Point(width, y), new Point(287, y));

            x = width;
            y = y + 10;
            g.DrawString("Receipt #", f9r, pen, x, y);

            x = 114;
            // The number comes from a fresh OrdersBL lookup by UniqueID, not from
            // _order.OrderNumber, so what prints is the stored order's number. If the lookup
            // returned null, reading OrderNumber would throw.
            g.DrawString(OrdersBL.GetItem(_order.UniqueID, Guid.Empty, string.Empty, DateTime.MinValue, DateTime.MinValue).OrderNumber.ToString(), f9r, pen, x, y);

            y = y + spacing;

            g.DrawLine(dp, new Point(width, y), new Point(287, y));

            x = width;
            y = y + 10;

            // Column headings sit at x 10, 160, 200 and 245, and the item rows below place their
            // values to match.
            g.DrawString("Item", f10r, pen, x, y);

            x = 160;
            g.DrawString("Qty", f10r, pen, x, y);

            x = 200;
            g.DrawString("Price", f10r, pen, x, y);

            x = 245;
            g.DrawString("Total", f10r, pen, x, y);

            y = y + spacing;
            string ProductName = string.Empty;
            string ProductQuantity;
            string ProductAmount;
            string UnitPrice;

            g.DrawLine(dp, new Point(width, y), new Point(287, y));
            y = y + spacing;

            // Each detail line gets one row. It gets one extra row for a happy-hour discount and
            // one for a line discount when those apply.
            foreach (OrdersDetails od in _order.OrdersDetailsList)
            {
                // Single throws when the product id is missing from AppSession.ProductsList or
                // appears in it more than once, and that aborts the page.
                ProductName = AppSession.ProductsList.Where(a => a.UniqueID == od.ProductID).Select(a => a.ProductName).Single();

                //ProductName name appears twice and selection of size is required
                var NameCounter = AppSession.ProductsList.Where(a => a.ProductName == ProductName).Count();
                // A name shared by several products, such as one drink in several sizes, gets its
                // size appended so the rows can be told apart. A unique name is only shortened: a
                // 30-character name prints as its first 25 characters plus "..".
                if (NameCounter <= 1)
                {
                    ProductName = od.ProductName.Count() > 25 ? od.ProductName.Substring(0,25) + ".." : od.ProductName;
                }
                else
                {
                    // Both lookups use Single, so the product's measurement id has to match
                    // exactly one entry in MeasurementList.
                    Guid ProductSizeID = AppSession.ProductsList.Where(a => a.UniqueID == od.ProductID).Select(a => a.ProductMeasurementID).Single();
                    string Measurement = AppSession.MeasurementList.Where(a => a.UniqueID == ProductSizeID).Select(a => a.MeasurementName).Single();

                    // Example: "Iced Caramel Macchiato Latte" (28 characters) with size "Extra
                    // Large" prints as "Iced Caramel Macchia.(Extra Lar)". "Latte" with "Small"
                    // prints as "Latte(Small)".
                    if (od.ProductName.Count() > 20)
                        ProductName = od.ProductName.Substring(0, 20) + ".(" + ((Measurement).Count() > 9 ? Measurement.Substring(0, 9) : Measurement) + ")";
                    else
                        ProductName = od.ProductName + "(" + ((Measurement).Count() > 9 ? Measurement.Substring(0, 9) : Measurement) + ")";
                }

                // Row values are formatted without a currency sign; only the totals block adds "$
                // ".
                ProductQuantity = od.Quantity.ToString();
                UnitPrice = od.UnitPrice.ToString("0.00");
                ProductAmount = od.Amount.ToString("0.00");

                x = width;
                g.DrawString(ProductName, f9r, pen, x, y);

                // Quantity is drawn left-aligned from x=170, while the two price columns use
                // right-aligned boxes.
                x = x + 160;
                g.DrawString(ProductQuantity, f9r, pen, x, y);

                x = x + 20;
                // The unit-price box runs from x=196 to 241 and is raised 4 units above y. The
                // bottom-aligned format pushes the text into its lower right corner.
                rect = new Rectangle(width + 176 + 10, y - 4, 45, spacing);
                g.DrawString(UnitPrice, f9r, pen, rect, bottom);

                x = x + 47;
                // The line-total box runs from x=236 to 281, the same right edge the totals block
                // uses for its amounts.
                rect = new Rectangle(width + 217 + 9, y - 4, 45, spacing);
                g.DrawString(ProductAmount, f9r, pen, rect, bottom);

                //Happy Hour Display
                Products p = ProductsBL.GetItem(od.ProductID, string.Empty);
                // Shown only during the session's happy hour and only for a product with a
                // non-zero happy-hour price. Example: UnitPrice 5.00, HappyHourPrice 4.00 and
                // quantity 3 print "-1.00" per unit and "-3.00" for the line. The prices come from
                // the product record, not the order line.
                if (AppSession.IsHappyHour && p.HappyHourPrice != 0)
                {
                    y = y + spacing;
                    x = width;
                    g.DrawString("Happy Hour Discount", f9i, pen, x, y);

                    x = x + 180;
                    rect = new Rectangle(width + 176 + 10, y - 4, 45, spacing);
                    g.DrawString("-" + (p.UnitPrice - p.HappyHourPrice).ToString("0.00"), f9r, pen, rect, bottom);

                    x = x + 47;
                    rect = new Rectangle(width + 217 + 9, y - 4, 45, spacing);
                    g.DrawString("-" + ((p.UnitPrice - p.HappyHourPrice) * od.Quantity).ToString("0.00"), f9r, pen, rect, bottom);
                }

                // DiscountType "percentage", in any letter case, treats DiscountValue as a percent
                // of od.UnitPrice; any other type treats it as a fixed amount per unit. Example:
                // 10% on 4.50 with quantity 3 prints "10%", "-0.45" and "-1.35". A fixed 0.50 with
                // quantity 3 prints "$0.50", "-0.50" and "-1.50". A null DiscountType would throw
                // at ToLower.
                if (od.DiscountValue != 0)
                {
                    y = y + spacing;
                    x = width;
                    string DiscountCaption = od.DiscountType.ToLower().Equals("percentage") ? od.DiscountValue.ToString("0") + "%" : "$" + od.DiscountValue.ToString("0.00");
                    string IndividualDiscount = od.DiscountType.ToLower().Equals("percentage") ? (od.UnitPrice * (od.DiscountValue / 100)).ToString("0.00") : od.DiscountValue.ToString("0.00");
                    string OrderQuantityUnitDiscount = od.DiscountType.ToLower().Equals("percentage") ? (od.Quantity * od.UnitPrice * (od.DiscountValue / 100)).ToString("0.00") : (od.Quantity * od.DiscountValue).ToString("0.00");

                    g.DrawString(DiscountCaption + " Discount", f9i, pen, x, y);

                    x = x + 180;
                    rect = new Rectangle(width + 176 + 10, y - 4, 45, spacing);
                    g.DrawString("-" + IndividualDiscount, f9r, pen, rect, bottom);

                    x = x + 47;
                    rect = new Rectangle(width + 217 + 9, y - 4, 45, spacing);
                    g.DrawString("-" + OrderQuantityUnitDiscount, f9r, pen, rect, bottom);
                }

                // Moves to the next item's row, below whatever discount rows this item added.
                y = y + spacing;
            }
            // In the totals block, labels start at x=90 and amounts are right-aligned in a box
            // from x 210 to 281.
            y = y + 10;
            g.DrawLine(dp, new Point(width, y), new Point(287, y));

            x = 90;
            y = y + 8;
            g.DrawString("Sub Total", f9r, pen, x, y);
            Rectangle NumberRect = new Rectangle(210, y, 71, spacing);
            // The format "$ 0.00" prints 12.5 as "$ 12.50".
            g.DrawString(_order.SubTotal.ToString("$ 0.00"), f9r, pen, NumberRect, bottom);

            // Item discounts and happy-hour discounts share one summed row, shown only when the
            // sum is non-zero. Each optional row below moves y down only when it is printed.
            if ((_order.Discount + _order.HappyHoursDiscount) != 0)
            {
                x = 90;
                y = y + spacing;
                g.DrawString("Discounts (-)", f9r, pen, x, y);
                NumberRect = new Rectangle(210, y, 71, spacing);
                g.DrawString((_order.Discount + _order.HappyHoursDiscount).ToString("$ 0.00"), f9r, pen, NumberRect, bottom);

            }
            // The bill-level discount is kept apart from the per-item discounts above.
            if (_order.TotalDiscount != 0)
            {
                x = 90;
                y = y + spacing;
                g.DrawString("Total Bill Disc. (-)", f9r, pen, x, y);
                NumberRect = new Rectangle(210, y, 71, spacing);
                g.DrawString(_order.TotalDiscount.ToString("$ 0.00"), f9r, pen, NumberRect, bottom);
            }

            if (_order.ServiceTax != 0)
            {
                x = 90;
                y = y + spacing;
                // The caption depends on ServiceTaxType, trimmed and compared in lower case:
                // "dollar" with value 2 gives "$2 SVC", and "percentage" with 10 gives "10% SVC".
                // Any other type leaves the caption empty, so only " (+)" prints before the
                // amount.
                if (_order.ServiceTaxType.Trim().ToLower().Equals("dollar")) { servicetaxpercentcaption = "$" + _order.ServiceTaxValue + " SVC"; }
                else if (_order.ServiceTaxType.Trim().ToLower().Equals("percentage")) { servicetaxpercentcaption = _order.ServiceTaxValue.ToString("#") + "% SVC"; }
                g.DrawString(servicetaxpercentcaption + " (+)", f9r, pen, x, y);
                NumberRect = new Rectangle(210, y, 71, spacing);
                g.DrawString(_order.ServiceTax.ToString("$ 0.00"), f9r, pen, NumberRect, bottom);
            }

            if (_order.GST != 0)
            {
                x = 90;
                y = y + spacing;
                // The rate shown is the session's GSTPercent, while the amount is the one stored
                // on the order.
                g.DrawString("GST @ " + AppSession.GSTPercent + "% (+)", f9r, pen, x, y);
                NumberRect = new Rectangle(210, y, 71, spacing);
                g.DrawString(_order.GST.ToString("$ 0.00"), f9r, pen, NumberRect, bottom);
            }
            if (_order.RoundedAmount != 0)
            {
                x = 90;
                y = y + spacing;
                g.DrawString("Rounding", f9r, pen, x, y);
                NumberRect = new Rectangle(210, y, 71, spacing);
                g.DrawString(_order.RoundedAmount.ToString("$ 0.00"), f9r, pen, NumberRect, bottom);
            }
            y = y + spacing;
            // A short rule over the amount column only, x 190 to 287, set above the amount due.
            g.DrawLine(dp, new Point(width + 180, y), new Point(287, y));


            x = 90;
            y = y + 8;
            g.DrawString("Amount due", f9r, pen, x, y);

            NumberRect = new Rectangle(210, y, 71, spacing);
            g.DrawString(_order.Total.ToString("$ 0.00"), f9r, pen, NumberRect, bottom);

            x = 90;
            y = y + spacing;
            g.DrawString("Cash", f9r, pen, x, y);

            NumberRect = new Rectangle(210, y, 71, spacing);
            g.DrawString(_order.PaidAmount.ToString("$ 0.00"), f9r, pen, NumberRect, bottom);

            x = 90;
            y = y + spacing;
            g.DrawString("Change", f9r, pen, x, y);

            NumberRect = new Rectangle(210, y, 71, spacing);
            // Change is computed here, not read from the order: paid 20.00 against a total of
            // 17.35 prints "$ 2.65".
            g.DrawString((_order.PaidAmount - _order.Total).ToString("$ 0.00"), f9r, pen, NumberRect, bottom);

            y = y + spacing;
            g.DrawLine(dp, new Point(width, y), new Point(287, y));

            x = width;
            y = y + 8;
            g.DrawString("Cashier", f9r, pen, x, y);

            x = 114;

            // The cashier's first name comes from the user account. A null account prints an empty
            // name rather than throwing.
            UserAccount Account = UserAccountBL.GetItem(_order.AdminUserAccountID, string.Empty, string.Empty, string.Empty, DateTime.MinValue, DateTime.MinValue);
            string cashierName = Account != null ? Account.FirstName : string.Empty;
            g.DrawString(cashierName, f9r, pen, x, y);

            x = width;
            y = y + spacing;
            g.DrawString("Date", f9r, pen, x, y);

            x = 114;
            // An order with no creation date (DateTime.MinValue) prints today's date instead. The
            // date format follows the current culture.
            g.DrawString((_order.CreatedDate != DateTime.MinValue) ? _order.CreatedDate.ToShortDateString() : DateTime.Now.ToShortDateString(), f9r, pen, x, y);

            x = width;
            y = y + spacing;
            g.DrawString("Time", f9r, pen, x, y);

            x = 114;
            // "hh:mm ss tt" is 12-hour time with the seconds after a space, so 14:05:09 prints as
            // "02:05 09 PM" in a culture with AM/PM designators.
            g.DrawString((_order.CreatedDate != DateTime.MinValue) ? _order.CreatedDate.ToString("hh:mm ss tt") : DateTime.Now.ToString("hh:mm ss tt"), f9r, pen, x, y);

            y = y + spacing;

            g.DrawLine(dp, new Point(width, y), new Point(287, y));

            y = y + spacing;
            x = 75;
            // The thank-you text is centred in a 280x50 box, and anything beyond the box is cut
            // off.
            rect = new Rectangle(width, y, height, 50);
            g.DrawString(AppSession.ThankyouMessage.Replace("\\n", Environment.NewLine), f9r, pen, rect, center);
        }

        /// <summary>
        /// Prints one kitchen slip to the kitchen printer. Any exception, including one from the
        /// page handler, is caught and shown to the cashier.
        /// </summary>
        public void PrintToKitchen(Orders Order, string Remarks)
        {
            try
            {
                _order = Order;
                // Stored before Print because the page handler reads _remarks, not a parameter.
                _remarks = Remarks;

                // Runs once when a printer is assigned and then breaks. It prints one copy only,
                // unlike the customer receipt.
                while (AppSession.CheckPrinterAssigned())
                {
                    using (PrintDocument pd = new PrintDocument())
                    {
                        PrintDialog PrintDialog1 = new PrintDialog();
                        PrintDialog1.AllowPrintToFile = true;
                        PrintDialog1.AllowSomePages = true;
                        PrintDialog1.Document = pd;

                        pd.PrintPage += new PrintPageEventHandler(pd_PrintKitchenPage);
                        // Sent to the KitchenPrinter setting, not to the invoice printer.
                        pd.PrinterSettings.PrinterName = POSFB.Properties.Settings.Default.KitchenPrinter;

                        pd.Print();
                    }
                    break;
                }
            }
            catch (Exception)
            {
                App.ShowErrorMessageBox("The order could not be printed to the kitchen. Please check the kitchen printer.", "PrideRa");
            }
        }
        /// <summary>
        /// Draws the kitchen slip: logo, title, time of printing, one row per item with quantity
        /// and size, then the remarks. It shows no prices. Item rows advance by lineYIncrement,
        /// while the headings use their own fixed steps.
        /// </summary>
        private void pd_PrintKitchenPage(object sender, System.Drawing.Printing.PrintPageEventArgs ev)
        {
            Graphics g = ev.Graphics;
            Brush pen = Brushes.Black;
            Font f18r = new Font("Times New Roman", 18, FontStyle.Regular, GraphicsUnit.Point);
            Font f13r = new Font("Times New Roman", 13, FontStyle.Regular, GraphicsUnit.Point);
            Font f11r = new Font("Times New Roman", 11, FontStyle.Regular, GraphicsUnit.Point);
            Pen dp = new Pen(Brushes.Black) { DashStyle = DashStyle.Dot };
            int spacing = 21;
            int x = 10, y = 20;
            int width = 10, height = 280;

            // The logo comes from a fixed path on drive C, not from AppSession.ImagePathLocal as
            // on the receipt, and is drawn from y=20.
            using (Image image = Image.FromFile("C:\\logo.jpg"))
                g.DrawImage(image, 90, y, 100, 50);

            spacing = 21;
            y = y + 50;
            Rectangle rect = new Rectangle(width, y, height, 35);
            StringFormat center = new StringFormat();
            center.Alignment = StringAlignment.Center;

            StringFormat right = new StringFormat();
            right.Alignment = StringAlignment.Far;

            g.DrawString("Kitchen Receipt", f18r, pen, rect, center);

            // Item rows step by 2 less than spacing, that is 19.
            int lineYIncrement = spacing - 2;

            x = width;
            y = y + 30;
            g.DrawLine(dp, new Point(width, y), new Point(287, y));
            y = y + 5;
            // The time shown is the moment of printing, not the order's creation time.
            g.DrawString("Time : " + System.DateTime.Now.ToString("hh:mm ss tt"), f11r, pen, x, y);

            x = width;
            y = y + 25;

            g.DrawString("Item", f13r, pen, x, y);


            x = 155;
            g.DrawString("Qty", f13r, pen, x, y);

            x = 190;
            g.DrawString("Size", f13r, pen, x, y);

            y = y + 22;
            string productname = string.Empty;
            string productqty = string.Empty;
            string productsize = string.Empty;

            g.DrawLine(dp, new Point(width, y), new Point(287, y));
            y = y + 20;
            foreach (OrdersDetails orderdetail in _order.OrdersDetailsList)
            {
                // Names longer than 20 characters are cut to 20 plus "..", so a 24-character name
                // prints as 22 characters.
                productname = orderdetail.ProductName.Count() > 20 ? orderdetail.ProductName.Substring(0, 20) + ".." : orderdetail.ProductName;
                productqty = orderdetail.Quantity.ToString();
                productsize = "";
                Guid MeasurementID = Guid.Empty;
                // Any() guards the Single below. A product missing from ProductsList leaves
                // MeasurementID empty and the size blank instead of throwing.
                if (AppSession.ProductsList.Where(a => a.UniqueID == orderdetail.ProductID).Select(a => a.ProductMeasurementID).Any())
                    MeasurementID = AppSession.ProductsList.Where(a => a.UniqueID == orderdetail.ProductID).Select(a => a.ProductMeasurementID).Single();
                // An empty id means no size. Otherwise the measurement has to exist exactly once
                // in MeasurementList, or Single throws.
                if (!MeasurementID.Equals(Guid.Empty))
                    productsize = AppSession.MeasurementList.Where(a => a.UniqueID == MeasurementID).Select(a => a.MeasurementName).Single();

                // Sizes longer than 15 characters become the first 15 plus "..".
                productsize = (productsize).Count() > 15 ? productsize.Substring(0, 15) + ".." : productsize;

                x = width;
                g.DrawString(productname, f11r, pen, x, y);

                x = x + 155;
                g.DrawString(productqty, f11r, pen, x, y);

                x = x + 35;
                g.DrawString(productsize, f11r, pen, x, y);
                // Each item takes exactly one row, because the slip has no discount rows.
                y = y + lineYIncrement;
            }
            y = y + 10;
            g.DrawLine(dp, new Point(width, y), new Point(287, y));

            y = y + 15;
            x = 115;
            g.DrawString("Remarks", f11r, pen, x, y);
            x = width;
            // Skips two row heights (38) below the heading before the remarks start.
            y = y + (lineYIncrement * 2);
            // Remarks wrap inside a 280x150 box and are cut off beyond it. GenericTypographic
            // drops the extra padding GDI+ normally adds around text.
            g.DrawString(_remarks, f11r, pen, new Rectangle(width, y, 280, 150), StringFormat.GenericTypographic);

        }

        /// <summary>
        /// Prints one tax invoice to the invoice printer when a printer is assigned. Unlike
        /// PrintReceipt it ignores ReceiptCount and prints a single copy.
        /// </summary>
        public void PrintTaxInvoice(Orders Order)
        {
            _order = Order;

            while (AppSession.CheckPrinterAssigned())
            {
                using (PrintDocument pd = new PrintDocument())
                {
                    PrintDialog PrintDialog1 = new PrintDialog();
                    PrintDialog1.AllowPrintToFile = true;
                    PrintDialog1.AllowSomePages = true;
                    PrintDialog1.PrinterSettings.MinimumPage = 1;
                    PrintDialog1.PrinterSettings.MaximumPage = 1;
                    PrintDialog1.PrinterSettings.FromPage = 1;
                    PrintDialog1.PrinterSettings.ToPage = 1;
                    PrintDialog1.Document = pd;

                    pd.PrintPage += new PrintPageEventHandler(pd_PrintTaxInvoice);
                    pd.PrinterSettings.PrinterName = POSFB.Properties.Settings.Default.InvoicePrinter;

                    pd.Print();
                }
                break;
            }
        }

        /// <summary>
        /// Uses the same layout as pd_PrintPage, with a Table # row after the receipt number and
        /// without the Cash and Change rows. The receipt number and cashier name come straight from
        /// _order instead of BL lookups, and unshared product names are cut at 30 characters
        /// instead of 25.
        /// </summary>
        private void pd_PrintTaxInvoice(object sender, System.Drawing.Printing.PrintPageEventArgs ev)
        {
            Graphics g = ev.Graphics;
            Brush pen = Brushes.Black;
            Font f18r = new Font("Times New Roman", 18, FontStyle.Regular, GraphicsUnit.Point);
            Font f12b = new Font("Times New Roman", 12, FontStyle.Bold, GraphicsUnit.Point);
            Font f10r = new Font("Times New Roman", 10, FontStyle.Regular, GraphicsUnit.Point);
            Font f9r = new Font("Times New Roman", 9, FontStyle.Regular, GraphicsUnit.Point);
            Font f9i = new Font("Times New Roman", 9, FontStyle.Italic, GraphicsUnit.Point);
            Pen dp = new Pen(Brushes.Black) { DashStyle = DashStyle.Dot };

            Int32 spacing = 19;
            Int32 x = 45, y = 0, width = 10, height = 280;
            string servicetaxpercentcaption = string.Empty;
            Rectangle rect = new Rectangle(width, y, height, 35);

            StringFormat center = new StringFormat();
            center.Alignment = StringAlignment.Center;

            StringFormat right = new StringFormat();
            right.Alignment = StringAlignment.Far;

            StringFormat bottom = new StringFormat();
            bottom.Alignment = StringAlignment.Far;
            bottom.LineAlignment = StringAlignment.Far;

            using (Image image = Image.FromFile(AppSession.ImagePathLocal + "logo.jpg"))
                g.DrawImage(image, 90, y, 100, 50);

            y = y + 50;

            g.DrawString(AppSession.ShopName.Replace("\\n", Environment.NewLine), f12b, pen, x, y);
            y = y + spacing;

            rect = new Rectangle(width, y, height, 60);
            g.DrawString(AppSession.ShopAddress.Replace("\\n", Environment.NewLine), f9r, pen, rect, center);

            y = y + spacing + 40;
            rect = new Rectangle(width, y, height, 35);
            g.DrawString("RECEIPT", f18r, pen, rect, center);

            y = y + spacing + 10;
            g.DrawLine(dp, new Point(width, y), new Point(287, y));

            x = width;
            y = y + 10;
            g.DrawString("Receipt #", f9r, pen, x, y);

            x = 114;
            // Read directly from the order, so no lookup happens here.
            g.DrawString(_order.OrderNumber.ToString(), f9r, pen, x, y);

            x = width;
            y = y + spacing;
            g.DrawString("Table #", f9r, pen, x, y);

            x = 114;
            // TableNumber is a string and is drawn as it stands.
            g.DrawString(_order.TableNumber, f9r, pen, x, y);

            y = y + spacing;

            g.DrawLine(dp, new Point(width, y), new Point(287, y));

            x = width;
            y = y + 10;

            g.DrawString("Item", f10r, pen, x, y);

            x = 160;
            g.DrawString("Qty", f10r, pen, x, y);

            x = 200;
            g.DrawString("Price", f10r, pen, x, y);

            x = 245;
            g.DrawString("Total", f10r, pen, x, y);

            y = y + spacing;
            string ProductName = string.Empty;
            string ProductQuantity;
            string ProductAmount;
            string UnitPrice;

            g.DrawLine(dp, new Point(width, y), new Point(287, y));
            y = y + spacing;

            foreach (OrdersDetails od in _order.OrdersDetailsList)
            {
                ProductName = AppSession.ProductsList.Where(a => a.UniqueID == od.ProductID).Select(a => a.ProductName).Single();

                //ProductName name appears twice and selection of size is required
                var NameCounter = AppSession.ProductsList.Where(a => a.ProductName == ProductName).Count();
                if (NameCounter <= 1)
                {
                    // Unique names keep 30 characters before "..", five more than on the receipt.
                    ProductName = od.ProductName.Count() > 30 ? od.ProductName.Substring(0, 30) + ".." : od.ProductName;
                }
                else
                {
                    Guid ProductSizeID = AppSession.ProductsList.Where(a => a.UniqueID == od.ProductID).Select(a => a.ProductMeasurementID).Single();
                    string Measurement = AppSession.MeasurementList.Where(a => a.UniqueID == ProductSizeID).Select(a => a.MeasurementName).Single();

                    if (od.ProductName.Count() > 20)
                        ProductName = od.ProductName.Substring(0, 20) + ".(" + ((Measurement).Count() > 9 ? Measurement.Substring(0, 9) : Measurement) + ")";
                    else
                        ProductName = od.ProductName + "(" + ((Measurement).Count() > 9 ? Measurement.Substring(0, 9) : Measurement) + ")";
                }

                ProductQuantity = od.Quantity.ToString();
                UnitPrice = od.UnitPrice.ToString("0.00");
                ProductAmount = od.Amount.ToString("0.00");

                x = width;
                g.DrawString(ProductName, f9r, pen, x, y);

                x = x + 160;
                g.DrawString(ProductQuantity, f9r, pen, x, y);

                x = x + 20;
                rect = new Rectangle(width + 176 + 10, y - 4, 45, spacing);
                g.DrawString(UnitPrice, f9r, pen, rect, bottom);

                x = x + 47;
                rect = new Rectangle(width + 217 + 9, y - 4, 45, spacing);
                g.DrawString(ProductAmount, f9r, pen, rect, bottom);

                //Happy Hour Display
                Products p = ProductsBL.GetItem(od.ProductID, string.Empty);
                // Produces the same happy-hour and line-discount rows, with the same arithmetic,
                // as the receipt handler.
                if (AppSession.IsHappyHour && p.HappyHourPrice != 0)
                {
                    y = y + spacing;
                    x = width;
                    g.DrawString("Happy Hour Discount", f9i, pen, x, y);

                    x = x + 180;
                    rect = new Rectangle(width + 176 + 10, y - 4, 45, spacing);
                    g.DrawString("-" + (p.UnitPrice - p.HappyHourPrice).ToString("0.00"), f9r, pen, rect, bottom);

                    x = x + 47;
                    rect = new Rectangle(width + 217 + 9, y - 4, 45, spacing);
                    g.DrawString("-" + ((p.UnitPrice - p.HappyHourPrice) * od.Quantity).ToString("0.00"), f9r, pen, rect, bottom);
                }
                if (od.DiscountValue != 0)
                {
                    y = y + spacing;
                    x = width;
                    string DiscountCaption = od.DiscountType.ToLower().Equals("percentage") ? od.DiscountValue.ToString("0") + "%" : "$" + od.DiscountValue.ToString("0.00");
                    string IndividualDiscount = od.DiscountType.ToLower().Equals("percentage") ? (od.UnitPrice * (od.DiscountValue / 100)).ToString("0.00") : od.DiscountValue.ToString("0.00");
                    string OrderQuantityUnitDiscount = od.DiscountType.ToLower().Equals("percentage") ? (od.Quantity * od.UnitPrice * (od.DiscountValue / 100)).ToString("0.00") : (od.Quantity * od.DiscountValue).ToString("0.00");

                    g.DrawString(DiscountCaption + " Discount", f9i, pen, x, y);

                    x = x + 180;
                    rect = new Rectangle(width + 176 + 10, y - 4, 45, spacing);
                    g.DrawString("-" + IndividualDiscount, f9r, pen, rect, bottom);

                    x = x + 47;
                    rect = new Rectangle(width + 217 + 9, y - 4, 45, spacing);
                    g.DrawString("-" + OrderQuantityUnitDiscount, f9r, pen, rect, bottom);
                }

                y = y + spacing;
            }
            y = y + 10;
            g.DrawLine(dp, new Point(width, y), new Point(287, y));

            x = 90;
            y = y + 8;
            g.DrawString("Sub Total", f9r, pen, x, y);
            Rectangle NumberRect = new Rectangle(210, y, 71, spacing);
            g.DrawString(_order.SubTotal.ToString("$ 0.00"), f9r, pen, NumberRect, bottom);

            if ((_order.Discount + _order.HappyHoursDiscount) != 0)
            {
                x = 90;
                y = y + spacing;
                g.DrawString("Discounts (-)", f9r, pen, x, y);
                NumberRect = new Rectangle(210, y, 71, spacing);
                g.DrawString((_order.Discount + _order.HappyHoursDiscount).ToString("$ 0.00"), f9r, pen, NumberRect, bottom);
            }
            if (_order.TotalDiscount != 0)
            {
                x = 90;
                y = y + spacing;
                g.DrawString("Total Bill Disc. (-)", f9r, pen, x, y);
                NumberRect = new Rectangle(210, y, 71, spacing);
                g.DrawString(_order.TotalDiscount.ToString("$ 0.00"), f9r, pen, NumberRect, bottom);
            }

            if (_order.ServiceTax != 0)
            {
                x = 90;
                y = y + spacing;
                if (_order.ServiceTaxType.Trim().ToLower().Equals("dollar")) { servicetaxpercentcaption = "$" + _order.ServiceTaxValue + " SVC"; }
                else if (_order.ServiceTaxType.Trim().ToLower().Equals("percentage")) { servicetaxpercentcaption = _order.ServiceTaxValue.ToString("#") + "% SVC"; }
                g.DrawString(servicetaxpercentcaption + " (+)", f9r, pen, x, y);
                NumberRect = new Rectangle(210, y, 71, spacing);
                g.DrawString(_order.ServiceTax.ToString("$ 0.00"), f9r, pen, NumberRect, bottom);
            }

            if (_order.GST != 0)
            {
                x = 90;
                y = y + spacing;
                g.DrawString("GST @ " + AppSession.GSTPercent + "% (+)", f9r, pen, x, y);
                NumberRect = new Rectangle(210, y, 71, spacing);
                g.DrawString(_order.GST.ToString("$ 0.00"), f9r, pen, NumberRect, bottom);
            }
            if (_order.RoundedAmount != 0)
            {
                x = 90;
                y = y + spacing;
                g.DrawString("Rounding", f9r, pen, x, y);
                NumberRect = new Rectangle(210, y, 71, spacing);
                g.DrawString(_order.RoundedAmount.ToString("$ 0.00"), f9r, pen, NumberRect, bottom);
            }
            y = y + spacing;
            // Amount due is the last money row, since the invoice prints no payment or change.
            g.DrawLine(dp, new Point(width + 180, y), new Point(287, y));

            x = 90;
            y = y + 8;
            g.DrawString("Amount due", f9r, pen, x, y);
            NumberRect = new Rectangle(210, y, 71, spacing);
            g.DrawString(_order.Total.ToString("$ 0.00"), f9r, pen, NumberRect, bottom);

            y = y + spacing;
            g.DrawLine(dp, new Point(width, y), new Point(287, y));

            x = width;
            y = y + 8;
            g.DrawString("Cashier", f9r, pen, x, y);

            x = 114;
            // string.Format with "{0}" turns a null FirstName into an empty string rather than
            // throwing.
            g.DrawString(string.Format("{0}", _order.FirstName), f9r, pen, x, y);

            x = width;
            y = y + spacing;
            g.DrawString("Date", f9r, pen, x, y);

            x = 114;
            g.DrawString((_order.CreatedDate != DateTime.MinValue) ? _order.CreatedDate.ToShortDateString() : DateTime.Now.ToShortDateString(), f9r, pen, x, y);

            x = width;
            y = y + spacing;
            g.DrawString("Time", f9r, pen, x, y);

            x = 114;
            g.DrawString((_order.CreatedDate != DateTime.MinValue) ? _order.CreatedDate.ToString("hh:mm ss tt") : DateTime.Now.ToString("hh:mm ss tt"), f9r, pen, x, y);

            y = y + spacing;

            g.DrawLine(dp, new Point(width, y), new Point(287, y));

            y = y + spacing;
            x = 75;
            rect = new Rectangle(width, y, height, 50);
            g.DrawString(AppSession.ThankyouMessage.Replace("\\n", Environment.NewLine), f9r, pen, rect, center);
        }
        /// <summary>
        /// Lets the user pick a printer, then prints a WPF ScrollViewer scaled to fit one page with
        /// its aspect ratio kept. Cancelling the dialog prints nothing.
        /// </summary>
        public void PrintDailyReport(System.Windows.Controls.ScrollViewer PrintElement)
        {
            // Create an empty print dialog
            var dialog = new System.Windows.Controls.PrintDialog();

            bool? result = dialog.ShowDialog();

            if (result == true && result != null)
            {
                // The capabilities for the chosen queue and ticket give the printable area that
                // the scale and layout below are based on.
                var capabilities = dialog.PrintQueue.GetPrintCapabilities(dialog.PrintTicket);

                // The smaller ratio keeps the whole element on the page. An element of 900x1200 on
                // a 720x960 area gives min(0.8, 0.8) = 0.8, and 600x1200 on the same area gives
                // min(1.2, 0.8) = 0.8.
                double scale = Math.Min(capabilities.PageImageableArea.ExtentWidth / PrintElement.ActualWidth,
                    capabilities.PageImageableArea.ExtentHeight / PrintElement.ActualHeight);

                // The on-screen transform is put back after printing.
                System.Windows.Media.Transform screenTransform = PrintElement.LayoutTransform;
                // LayoutTransform, unlike RenderTransform, takes part in measure and arrange, so
                // the next two calls lay the element out at the scaled size.
                PrintElement.LayoutTransform = new System.Windows.Media.ScaleTransform(scale, scale);

                var sz = new System.Windows.Size(capabilities.PageImageableArea.ExtentWidth,
                    capabilities.PageImageableArea.ExtentHeight);
                // Measure has to run before Arrange. Both use the printable size, so the scaled
                // element is laid out to the page.
                PrintElement.Measure(sz);

                // Arranging at the area's origin shifts the content past the printer's unprintable
                // margin.
                PrintElement.Arrange(new System.Windows.Rect(new System.Windows.Point(
                       capabilities.PageImageableArea.OriginWidth,
                       capabilities.PageImageableArea.OriginHeight), sz));

                // Prints the element with the scaled layout; the description string names the job
                // in the print queue.
                dialog.PrintVisual(PrintElement, "Report Printing");
                PrintElement.LayoutTransform = screenTransform;
            }
        }
    }
}
