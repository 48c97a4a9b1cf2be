/*
 * Builds a printable tax invoice for an order as a WPF FlowDocument and sends it to the configured
 * invoice printer. GenerateDocument stacks blocks in a fixed order: a logo and address header from
 * AddHeader, the tax invoice title, a table of billing, delivery and invoice details, item tables
 * of up to 15 rows each, a totals row and a signature footer. Later item pages repeat AddHeader
 * and AddItemTableHeader, and spacer tables from AddPageBreak sit between blocks. The shared
 * static font, weight and brush fields keep styling alike across these helpers. Printing happens
 * only when AppSession.CheckPrinterAssigned returns true.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Printing;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using MINOLIA.PrideRa.Entities;
using MINOLIA.PrideRa.POSRetail.Constants;
using MINOLIA.PrideRa.POSRetail.Properties;

namespace MINOLIA.PrideRa.POSRetail.Helper
{
    /// <summary>
    /// Holds no state apart from the shared style fields below; each method builds new WPF elements
    /// on every call.
    /// </summary>
    public static class DocumentHelper
    {
        /// <summary>
        /// Font family applied to most invoice text; AddItemTableHeader creates its own Arial
        /// instance instead of using this field.
        /// </summary>
        public static FontFamily fArial=new FontFamily("Arial");
        /// <summary>
        /// Semi-bold weight for headings, the company address and the footer; the info and item
        /// rows use lighter or default weights.
        /// </summary>
        public static FontWeight fWeight = FontWeights.SemiBold;
        /// <summary>
        /// Black brush used for every drawn border in the invoice tables.
        /// </summary>
        public static Brush brdBrush = Brushes.Black;
        /// <summary>
        /// Half-unit thickness on all four sides; the tables in this code build their own Thickness
        /// values inline.
        /// </summary>
        public static Thickness brdThickness = new Thickness(0.5, 0.5, 0.5, 0.5);
        
        /// <summary>
        /// Builds the whole invoice from the order's address, invoice, item and total fields, then
        /// prints it; nothing is returned, so the document exists only for this call.
        /// order.OrdersDetailsList must be non-null, since its Count drives the paging.
        /// </summary>
        public static void GenerateDocument(Orders order)
        {
            FlowDocument fd = new FlowDocument();
            // Page is 750 wide with 100 left and 20 right padding, leaving 630 units of content
            // width; the item column widths below add up to 628 so the item table fits inside it.
            fd.PageHeight = 850;
            fd.PageWidth = 750;
            fd.PagePadding = new Thickness(100, 20, 20, 20);
            //Header
            fd.Blocks.Add(AddHeader());

            // Tax Invoice and GST No.
            Table tiGSTTable = new Table();
            tiGSTTable.Columns.Add(new TableColumn());
            TableRow tiRow = new TableRow();
            // Leading and trailing newlines leave blank space above and below the title inside its
            // single cell.
            tiRow.Cells.Add(new TableCell(new Paragraph(new Run("\n\nTAX INVOICE\n"))));
            tiRow.Cells[0].FontFamily = DocumentHelper.fArial;
            tiRow.Cells[0].FontSize = 12;
            tiRow.Cells[0].FontWeight = fWeight;
            tiRow.Cells[0].TextAlignment = System.Windows.TextAlignment.Center;

            TableRow gstIdRow = new TableRow();
            gstIdRow.Cells.Add(new TableCell(new Paragraph(new Run("GST No. 00000000X\n\n"))));
            gstIdRow.Cells[0].FontFamily = DocumentHelper.fArial;
            gstIdRow.Cells[0].FontSize = 10;
            gstIdRow.Cells[0].FontWeight = fWeight;
            gstIdRow.Cells[0].TextAlignment = System.Windows.TextAlignment.Center;

            TableRowGroup invoiceHeader = new TableRowGroup();
            invoiceHeader.Rows.Add(tiRow);
            invoiceHeader.Rows.Add(gstIdRow);
            // An empty group is added first so index 0 exists, then it is replaced by the group
            // holding the title and GST rows.
            tiGSTTable.RowGroups.Add(new TableRowGroup());
            tiGSTTable.RowGroups[0] = invoiceHeader;

            fd.Blocks.Add(tiGSTTable);

            // Tax Invoide Details
            Table TaxInvoice = new Table();	
			// Zero cell spacing lets neighbouring cell borders touch, so the half-unit borders
			// draw as single lines.
			TaxInvoice.CellSpacing=0.0;
            for (int c = 0; c < 2; c++)
            {
                TaxInvoice.Columns.Add(new TableColumn());
            }
            TaxInvoice.BorderBrush = brdBrush;
            TaxInvoice.BorderThickness = new System.Windows.Thickness(0.5);

            TableRow headerRow = new TableRow();
            headerRow.FontFamily = DocumentHelper.fArial;
            headerRow.FontSize = 12;
            headerRow.FontWeight = fWeight;
            headerRow.Cells.Add(new TableCell(new Paragraph(new Run("BILL TO"))));
            headerRow.Cells.Add(new TableCell(new Paragraph(new Run("DELIVER TO"))));
            headerRow.Cells.Add(new TableCell(new Paragraph(new Run("INVOICE"))));

            // Each heading cell gets only a right border, drawing dividers between the columns;
            // the last cell's border is then removed so it does not double the table's own outer
            // border.
            foreach (TableCell cell in headerRow.Cells)
            {
                cell.BorderBrush = DocumentHelper.brdBrush;
                cell.TextAlignment = System.Windows.TextAlignment.Left;
                cell.BorderThickness = new System.Windows.Thickness(0, 0, 0.5, 0);
                cell.Padding = new System.Windows.Thickness(5);
            }
            headerRow.Cells[2].BorderThickness = new System.Windows.Thickness(0);

            TableRow infoRow = new TableRow();
            infoRow.FontFamily = DocumentHelper.fArial;
            infoRow.FontSize = 10;
            infoRow.FontWeight = FontWeights.Light;
            // Address2 is inserted with its own leading newline only when present, so a missing
            // second line leaves no blank line. Example: an empty BillingAddress2 gives a blank
            // line, the name, address1, city, state, then "country - postcode" and the mobile
            // line.
            infoRow.Cells.Add(new TableCell(new Paragraph(new Run(String.Format("\n{0} {1}\n{2}{3}\n{4}\n{5}\n{6} - {7}\nMobile: {8}", order.FirstName, order.LastName, order.BillingAddress1,
                  string.IsNullOrEmpty(order.BillingAddress2) ? string.Empty : "\n" + order.BillingAddress2, order.BillingCity,
                   order.BillingState, order.BillingCountry, order.BillingPostalCode, order.BillingMobile)))));
            infoRow.Cells[0].BorderBrush = brdBrush;
            infoRow.Cells[0].BorderThickness = new System.Windows.Thickness(0, 0, 0.5, 0);
            infoRow.Cells[0].Padding = new System.Windows.Thickness(5);

            // Delivery block uses the same layout and the same first and last name as billing, but
            // the shipping address and mobile.
            infoRow.Cells.Add(new TableCell(new Paragraph(new Run(String.Format("\n{0} {1}\n{2}{3}\n{4}\n{5}\n{6} - {7}\nMobile: {8}", order.FirstName, order.LastName, order.ShippingAddress1,
                  string.IsNullOrEmpty(order.ShippingAddress2) ? string.Empty : "\n" + order.ShippingAddress2, order.ShippingCity,
                   order.ShippingState, order.ShippingCountry, order.ShippingPostalCode, order.ShippingMobile)))));
            infoRow.Cells[1].BorderBrush = brdBrush;
            infoRow.Cells[1].BorderThickness = new System.Windows.Thickness(0, 0, 0.5, 0);
            infoRow.Cells[1].Padding = new System.Windows.Thickness(5);

            // CreatedDate fills both Order Date and Sales Order Date, each formatted
            // day/month/year; the paragraph's line height is fixed at 15.
            infoRow.Cells.Add(new TableCell(new Paragraph(new Run(string.Format("INVOICE NO: {0}\n" + //InvoiceNo
				"Order Date: {1}\n" +  //OrderDate
				"Payment Method: {2}\n" + //PaymentMode
				"Sales Order No: {3}\n" + //OrderNumber
				"Sales Order Date: {4}\n", order.InvoiceNo,order.CreatedDate.ToString("dd/MM/yyyy"), order.PaymentMethod,order.OrderNumber, order.CreatedDate.ToString("dd/MM/yyyy")))) { LineHeight = 15.0 }));
			
			// This cell sets no border of its own; the table's outer border closes its right edge.
			infoRow.Cells[2].Padding = new System.Windows.Thickness(5);

            // Merge content on table
            TaxInvoice.RowGroups.Add(new TableRowGroup());
            // Heading row goes first so each label sits above its address or invoice block.
            TaxInvoice.RowGroups[0].Rows.Add(headerRow);
            TaxInvoice.RowGroups[0].Rows.Add(infoRow);

            fd.Blocks.Add(TaxInvoice);

            #region Order Details Page

            // Up to maxItemRows items go in each item table; eraseRow is the most items a final
            // page may hold and still take the totals as its own last row. x_pgbreaks counts full
            // pages, so the loop below runs x_pgbreaks + 1 times. Example: 20 items gives
            // x_pgbreaks 1, a first page with items 1 to 15 and a second with items 16 to 20.
            int maxItemRows = 15;
            int eraseRow = 7;
            bool IsLastPage = false;
            bool notShowHeaderOnNextPage = false;
            int RowNum = order.OrdersDetailsList.Count;
            int x_pgbreaks = RowNum / maxItemRows;

			// Holds the totals only when they are not appended to the last item table.
			Table tablBottom = new Table();	
			tablBottom.CellSpacing=0.0;
            for (int i0 = 0; i0 <= x_pgbreaks; i0++)
            {
				// A new item table per page, with zero spacing so cell borders meet.
				Table tablSku = new Table();	
				tablSku.CellSpacing=0.0;
                IsLastPage = (i0 == x_pgbreaks) ? true : false; //IsLastPage checks if is last page to display total

                // On the last pass, more than eraseRow remaining items sends the totals to their
                // own table; otherwise they join this page's table. Example: 20 items leaves 20 -
                // 15 = 5, at most 7, so the totals join the second page.
                if (IsLastPage)
                {
                    if (RowNum - (i0 * maxItemRows) > eraseRow)
                    {
                        notShowHeaderOnNextPage = false;
                    }
                    else { notShowHeaderOnNextPage = true; }
                }

                // Every page after the first starts with a spacer and a repeated company header.
                // When the item count is an exact multiple of 15, this last pass has no items
                // left, so the totals are moved back to their own table; for example 30 items
                // leaves 30 - 30 = 0 on the third pass.
                if (i0 > 0)
                {
                    fd.Blocks.Add(AddPageBreak(50));
                    fd.Blocks.Add(AddHeader());

                    if (RowNum - (i0 * maxItemRows) <= 0)
                        notShowHeaderOnNextPage = false;
                }
                tablSku.RowGroups.Add(new TableRowGroup());

                // The column heading row is added only when this pass has items, so an empty
                // trailing pass adds an item table with no rows.
                if (RowNum - (i0 * maxItemRows) > 0)
                {
                    tablSku.RowGroups[0].Rows.Add(AddItemTableHeader());
                }
                // Fills up to 15 slots; slots past the end of the item list are skipped.
                for (int j = 0; j < maxItemRows; j++)
                {
                    // Position of the item across all pages: page 1, slot 0 gives index 15 and
                    // serial number 16.
                    int arrayIndex = (i0 * maxItemRows) + j;
                    int ctr = arrayIndex + 1;
                    if (arrayIndex < order.OrdersDetailsList.Count)
                    {
                        TableRow row = new TableRow();
                        // The five item columns are added once, with the page's first row.
                        if (tablSku.Columns.Count == 0)
                        {
                        // Widths 68 + 310 + 70 + 90 + 90 = 628 fit the 630-unit content width and
                        // line up with the five cells of AddItemTableHeader.
                        tablSku.Columns.Add(new TableColumn() { Width = new GridLength(68) });
                        tablSku.Columns.Add(new TableColumn() { Width = new GridLength(310) });
						tablSku.Columns.Add(new TableColumn() { Width = new GridLength(70) });
						tablSku.Columns.Add(new TableColumn() { Width = new GridLength(90) });
						tablSku.Columns.Add(new TableColumn() { Width = new GridLength(90) });
                        }

                        row.FontFamily = DocumentHelper.fArial;
                        row.FontSize = 10;
                        // Shows arrayIndex + 1 as the serial number, so numbering continues across
                        // pages instead of restarting at 1.
                        row.Cells.Add(new TableCell(new Paragraph(new Run((ctr++).ToString()))));
                        row.Cells[0].TextAlignment = System.Windows.TextAlignment.Center;
                        row.Cells[0].Padding = new System.Windows.Thickness(2);

                        row.Cells.Add(new TableCell(new Paragraph(new Run(order.OrdersDetailsList[arrayIndex].ProductName))));
                        row.Cells[1].TextAlignment = System.Windows.TextAlignment.Left;
                        row.Cells[1].Padding = new System.Windows.Thickness(2);

                        row.Cells.Add(new TableCell(new Paragraph(new Run(order.OrdersDetailsList[arrayIndex].Quantity.ToString()))));
                        row.Cells[2].TextAlignment = System.Windows.TextAlignment.Center;
                        row.Cells[2].Padding = new System.Windows.Thickness(2);

                        // Price and amount are shown with exactly two decimals, so 5 becomes 5.00.
                        row.Cells.Add(new TableCell(new Paragraph(new Run(order.OrdersDetailsList[arrayIndex].OrderPrice.ToString("0.00")))));
                        row.Cells[3].TextAlignment = System.Windows.TextAlignment.Center;
                        row.Cells[3].Padding = new System.Windows.Thickness(2);

                        row.Cells.Add(new TableCell(new Paragraph(new Run(order.OrdersDetailsList[arrayIndex].Amount.ToString("0.00")))));
                        row.Cells[4].TextAlignment = System.Windows.TextAlignment.Right;
                        row.Cells[4].Padding = new System.Windows.Thickness(2);

                        // Each cell draws its top and right border and the first cell also its
                        // left, so rows tile into a grid without doubled lines; the next row's top
                        // line closes the bottom.
                        for (int k = 0; k < 5; k++)
                        {
                            row.Cells[k].BorderBrush = DocumentHelper.brdBrush;
                            row.Cells[k].BorderThickness = new System.Windows.Thickness(0, 0.5, 0.5, 0);
                        }
                        row.Cells[0].BorderThickness = new System.Windows.Thickness(0.5, 0.5, 0.5, 0);

                        tablSku.RowGroups[0].Rows.Add(row);
                    }
                }
                // The last row on the page gets a bottom border on every cell, closing the grid
                // since no item row follows it.
                if (tablSku.RowGroups[0].Rows.Count >= 1) //If page contains >= 1 row then underline the last row
                {
                    //add value for underline
                    tablSku.RowGroups[0].Rows[tablSku.RowGroups[0].Rows.Count - 1].Cells.ToList().ForEach(new Action<TableCell>
                        (a => a.BorderThickness = new System.Windows.Thickness(0, 0.5, 0.5, 0.5)));
                    tablSku.RowGroups[0].Rows[tablSku.RowGroups[0].Rows.Count - 1].Cells[0].BorderThickness =
                        new System.Windows.Thickness(0.5, 0.5, 0.5, 0.5);
                    tablSku.RowGroups[0].Rows[tablSku.RowGroups[0].Rows.Count - 1].Cells[4].BorderThickness =
                        new System.Windows.Thickness(0, 0.5, 0.5, 0.5);                
                }

                fd.Blocks.Add(tablSku);
                // Pages after the first also end with a spacer; the totals lookup below depends on
                // this when it steps back one block to reach the item table.
                if (i0 > 0)
                {
                    fd.Blocks.Add(AddPageBreak(50));
                }
            }

            #endregion

            #region Bottom calc of Total

            // Labels, currency and values are each one cell of eight newline-separated lines, so
            // line n of each cell lines up across the row. The label cell spans 3 columns, so the
            // row covers the five item columns.
            TableRow ln = new TableRow();
            ln.FontFamily = DocumentHelper.fArial;
            ln.FontSize = 10;
            ln.Cells.Add(new TableCell(new Paragraph(new Run("Sub Total:\nDiscount:\nShipping\nTotal Before GST:\nGST\nGrand Total:\nPayment:\nAmount Payable:\n"))));
            ln.Cells[0].ColumnSpan = 3;
            ln.Cells[0].TextAlignment = System.Windows.TextAlignment.Right;

            ln.Cells.Add(new TableCell(new Paragraph(new Run("SGD\nSGD\nSGD\nSGD\nSGD\nSGD\nSGD\nSGD\n"))));
            ln.Cells[1].TextAlignment = System.Windows.TextAlignment.Right;

            // Amount Payable is Total minus PaidAmount, clamped at zero: a total of 100.00 with
            // 120.00 paid shows 0.00, and with 80.00 paid shows 20.00.
            ln.Cells.Add(new TableCell(new Paragraph(new Run(string.Format("{0}\n" + //Subtotal
                                                                           "{1}\n" + //Discount
                                                                           "{2}\n" + //Shipping Charges
                                                                           "{3}\n" + //Total Before GST
                                                                           "{4}\n" + //GST
                                                                           "{5}\n" + //Total(Grand Total)
                                                                           "{6}\n" + //Paid Amount
                                                                           "{7}\n", order.SubTotal.ToString("0.00"), order.Discount.ToString("0.00"),
                                                                           order.Shipping.ToString("0.00"), order.TotalBeforeGST.ToString("0.00"),
                                                                           order.GST.ToString("0.00"),order.Total.ToString("0.00"),order.PaidAmount.ToString("0.00"),
                                                                           ((order.Total - order.PaidAmount) >= 0 ? order.Total - order.PaidAmount : 0).ToString("0.00")
                                                                           )))));
            ln.Cells[2].TextAlignment = System.Windows.TextAlignment.Right;
            // Only the brush is set here; the thicknesses depend on where the row is placed below.
            ln.Cells[0].BorderBrush = ln.Cells[1].BorderBrush = ln.Cells[2].BorderBrush = DocumentHelper.brdBrush;
            ln.Cells.ToList().ForEach(new Action<TableCell>(a => a.Padding = new Thickness(2)));

            // True when the last item page holds 1 to 7 items, or when the order has no items; in
            // both cases the totals become the last row of the final item table. No top border is
            // drawn there because the last item row already has a bottom line.
            if (notShowHeaderOnNextPage)
            {
                ln.Cells[0].BorderThickness = new System.Windows.Thickness(.5, 0, .5, .5);
                ln.Cells[1].BorderThickness = new System.Windows.Thickness(0, 0, .5, .5);
                ln.Cells[2].BorderThickness = new System.Windows.Thickness(0, 0, .5, .5);
                // The totals row is added to the last page's item table. Pages after the first
                // end with a spacer, so there it is the block before the last.
                var table = (x_pgbreaks > 0 ? fd.Blocks.LastBlock.PreviousBlock : fd.Blocks.LastBlock) as Table;
                table.RowGroups[0].Rows.Add(ln);
            }
            else
            {
                // When the totals stand alone, the label and value cells get all-round borders and
                // the currency cell gets top and bottom lines only.
                ln.Cells[0].BorderThickness = new System.Windows.Thickness(.5);
                ln.Cells[1].BorderThickness = new System.Windows.Thickness(0, 0.5, 0, .5);
                ln.Cells[2].BorderThickness = new System.Windows.Thickness(.5);

                // Table for End of Page All Items
                tablBottom.RowGroups.Add(new TableRowGroup());
                tablBottom.RowGroups[0].Rows.Add(ln);
                // BreakColumnBefore asks the flow layout to start this table in a new column.
                tablBottom.BreakColumnBefore = true;
                // This branch runs only when the last page holds 8 to 14 items or the count is an
                // exact multiple of 15. Spacer height is 100 for 13 or 14, 150 for 8 to 12 and 10
                // for a multiple of 15; 23 items leaves 8, giving 150.
                int breakValueFromLeft = (RowNum % maxItemRows) > 12
                                                       ? 100 : 150;
                breakValueFromLeft = (RowNum % maxItemRows) == 0 ? 10 : breakValueFromLeft; //lowest value = 10
                fd.Blocks.Add(AddPageBreak(breakValueFromLeft));
                // With 8 to 14 items on the last page, the company header is repeated above the
                // totals; a multiple of 15 leaves 0 and skips it.
                if ((RowNum % maxItemRows) > eraseRow)
                {
                    fd.Blocks.Add(AddHeader());
                }
                fd.Blocks.Add(tablBottom);
            }
            #endregion

            #region GST and Footer Note
            // End of Page Bottom Content
            Table FooterData = new Table();
            // Footer follows the totals in both branches: a right-aligned acknowledgement and
            // signature area, then a left-aligned note.
            FooterData.FontSize = 10;
            FooterData.FontFamily = DocumentHelper.fArial;
            FooterData.FontWeight = fWeight;

            TableRow contentrow = new TableRow();
            contentrow.Cells.Add(new TableCell(new Paragraph(new Run("\n\nAcknowledge By Customer:\n\n\n\n_______________________________\nSignature / Stamp\nDate:\t\t\t\t\t"))));
            contentrow.Cells[0].TextAlignment = System.Windows.TextAlignment.Right;
            contentrow.Cells[0].FontWeight = fWeight;

            TableRow noterow = new TableRow();
            noterow.Cells.Add(new TableCell(new Paragraph(new Run("\n\nThis is a computer generated document and requires no signature.\n\n"))));
            noterow.Cells[0].TextAlignment = System.Windows.TextAlignment.Left;

            FooterData.RowGroups.Add(new TableRowGroup());
            FooterData.RowGroups[0].Rows.Add(contentrow);
            FooterData.RowGroups[0].Rows.Add(noterow);
            fd.Blocks.Add(FooterData);

            #endregion

            // Check Printer Assigned or not
            while (AppSession.CheckPrinterAssigned())
            {
                PrintDialog printDialog = new PrintDialog();
                IDocumentPaginatorSource idpSource = fd as IDocumentPaginatorSource;
                // Load and Set Print Queue
                // Get Print Queue From LocalText as well as Shared Queue
                if (Settings.Default.InvoicePrinter.Contains(@"\\"))
                {
                    // Load All Print Queue
                    EnumeratedPrintQueueTypes[] enumerationFlags = { EnumeratedPrintQueueTypes.Connections,
						EnumeratedPrintQueueTypes.Local, EnumeratedPrintQueueTypes.Shared, EnumeratedPrintQueueTypes.TerminalServer };

                    // Create Instance to Local Print Server
                    LocalPrintServer localPrintServer = new LocalPrintServer();

                    // Get Network Queue
                    PrintQueueCollection pSharedQueues = localPrintServer.GetPrintQueues(enumerationFlags);
                    printDialog.PrintQueue = pSharedQueues.Where(queue => queue.FullName == Settings.Default.InvoicePrinter).FirstOrDefault();
                }
                else
                {
                    // From Local print Queue
                    printDialog.PrintQueue = new LocalPrintServer().GetPrintQueue(Settings.Default.InvoicePrinter);
                }

                // Print to Printe
                printDialog.PrintDocument(idpSource.DocumentPaginator, "Printing Invoice");
                break;
            }

        }

        /// <summary>
        /// Builds a fresh header table on each call, since GenerateDocument adds one per page and a
        /// WPF block can sit in only one place in a document. The row holds the logo on the left,
        /// an empty middle cell and the company address right-aligned in small semi-bold Arial.
        /// </summary>
        private static Table AddHeader()
        {
            Table tableHdr = new Table();
            for (int c = 0; c < 2; c++)
            {
                tableHdr.Columns.Add(new TableColumn());
            }
            TableRow headerRow = new TableRow();           
            //Logo Setting
            System.Windows.Controls.Image imgLogo = new System.Windows.Controls.Image();
            // Logo is loaded from an application resource via a pack URI and sized 125 wide by 100
            // high.
            BitmapImage imgLogoSource = new BitmapImage(new Uri("pack://application:,,,/Resources/Images/Logo.jpg", UriKind.Absolute));
            imgLogo.Source = imgLogoSource;
            imgLogo.Height = 100;
            imgLogo.Width = 125;
            imgLogo.HorizontalAlignment = System.Windows.HorizontalAlignment.Left;
            headerRow.Cells.Add(new TableCell(new BlockUIContainer(imgLogo)));

            //Company Details
            headerRow.Cells.Add(new TableCell());
            headerRow.Cells[0].TextAlignment = System.Windows.TextAlignment.Left;
            headerRow.Cells.Add(new TableCell(new Paragraph(new Run("1 Sample Road\n#01-01 Sample Building\nSingapore 000000\nReg.No. 00000000X\nTel: (65)  0000 0000\nFax: (65) 0000 0001\nEmail: sales@shop.example\nWebsite: www.shop.example"))));
            headerRow.Cells[2].FontFamily = DocumentHelper.fArial;
            headerRow.Cells[2].TextAlignment = System.Windows.TextAlignment.Right;
            headerRow.Cells[2].FontSize = 9;
            headerRow.Cells[2].FontWeight = DocumentHelper.fWeight;
			
            tableHdr.RowGroups.Add(new TableRowGroup());
            tableHdr.RowGroups[0].Rows.Add(headerRow);
            return tableHdr;
        }

        /// <summary>
        /// Column headings for an item table, added once per page that has items; the border
        /// pattern matches the item rows, top and right on each cell and left on the first, so the
        /// headings join the grid.
        /// </summary>
        private static TableRow AddItemTableHeader()
        {
            TableRow header_table = new TableRow();
            header_table.FontFamily = new FontFamily("Arial");
            header_table.FontSize = 10;
            header_table.FontWeight = FontWeights.SemiBold;
            header_table.Cells.Add(new TableCell(new Paragraph(new Run("Sl.No"))));
            header_table.Cells.Add(new TableCell(new Paragraph(new Run("Item Descriptions"))));
            header_table.Cells.Add(new TableCell(new Paragraph(new Run("Qty"))));
            header_table.Cells.Add(new TableCell(new Paragraph(new Run("Unit Price"))));
            header_table.Cells.Add(new TableCell(new Paragraph(new Run("Amount"))));

            for (int k = 0; k < 5; k++)
            {
                header_table.Cells[k].BorderBrush = brdBrush;
                header_table.Cells[k].BorderThickness = new System.Windows.Thickness(0, .5, .5, 0);
                header_table.Cells[k].TextAlignment = System.Windows.TextAlignment.Center;
                header_table.Cells[k].Padding = new System.Windows.Thickness(2);
            }
            header_table.Cells[0].BorderThickness = new System.Windows.Thickness(.5, .5, .5, 0);
            return header_table;
        }

        /// <summary>
        /// Returns a spacer: a table of four empty rows whose line height is set from the argument.
        /// It holds no page break element itself; the callers pass 50, 100, 150 or 10.
        /// </summary>
        private static Table AddPageBreak(int RowsToDisplay)
        {
            Table blank_rows = new Table() { LineHeight = RowsToDisplay};         
            blank_rows.RowGroups.Add(new TableRowGroup());
            blank_rows.RowGroups[0].Rows.Add(new TableRow());
            blank_rows.RowGroups[0].Rows.Add(new TableRow());
            blank_rows.RowGroups[0].Rows.Add(new TableRow());
            blank_rows.RowGroups[0].Rows.Add(new TableRow());

            return blank_rows;
        }
    }
}
