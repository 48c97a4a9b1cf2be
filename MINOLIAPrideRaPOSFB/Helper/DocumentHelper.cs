/*
 * Builds a printable tax invoice for one order as a WPF FlowDocument and sends it to the invoice
 * printer named in the settings. GenerateDocument stacks blocks in order: the company header, a
 * title, the bill-to/deliver-to/invoice table, item tables of up to 15 rows per page, a totals
 * row, and a footer. Page headers and empty spacer tables from the private helpers are inserted
 * between item tables. The totals row joins the last item table when few enough items sit on the
 * last page, and otherwise goes into a table of its own further down. The shared static styling
 * fields feed every table.
 */
using MINOLIA.PrideRa.Entities;
using MINOLIA.PrideRa.POSFB.Constants;
using MINOLIA.PrideRa.POSFB.Properties;
using System;
using System.Drawing.Printing;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Media.Imaging;
using MessageBox = System.Windows.MessageBox;
using Size = System.Windows.Size;

namespace MINOLIA.PrideRa.POSFB.Helper
{
    /// <summary>
    /// Stateless apart from the public static styling fields, so each call builds and prints a
    /// fresh document.
    /// </summary>
    public static class DocumentHelper
    {
        /// <summary>
        /// Shared font, weight and border settings; because they are public and mutable, a change
        /// here affects every invoice generated afterwards.
        /// </summary>
        public static System.Windows.Media.FontFamily fArial = new System.Windows.Media.FontFamily("Arial");
        public static System.Windows.FontWeight fWeight = System.Windows.FontWeights.SemiBold;
        public static System.Windows.Media.Brush brdBrush = System.Windows.Media.Brushes.Black;
        public static Thickness brdThickness = new Thickness(0.5);

        /// <summary>
        /// Builds the whole invoice from the order's address, totals and OrdersDetailsList fields,
        /// then prints it only while AppSession reports a printer assigned.
        /// </summary>
        public static void GenerateDocument(Orders order)
        {
            FlowDocument doc = new FlowDocument();
            // The 100-unit left padding and 20-unit right padding leave 750 - 120 = 630 units of
            // width, which the item column widths below fill.
            doc.PageHeight = 850;
            doc.PageWidth = 750;
            doc.PagePadding = new Thickness(100, 20, 20, 20);
   




            // The company header is repeated later for each continuation page, so it is produced
            // by a helper rather than built inline.
            doc.Blocks.Add(AddHeader());

            // A single-column table centres the title lines across the full width.
            Table title = new Table();
            title.Columns.Add(new TableColumn());
            TableRow tr = new TableRow();
            tr.Cells.Add(new TableCell(new Paragraph(new Run("\n\nTAX INVOICE\n"))));
            tr.Cells[0].FontFamily = fArial;
            tr.Cells[0].FontSize = 12;
            tr.Cells[0].FontWeight = fWeight;
            tr.Cells[0].TextAlignment = TextAlignment.Center;
            TableRow tr2 = new TableRow();
            tr2.Cells.Add(new TableCell(new Paragraph(new Run("GST No. 12345678A\n\n"))));
            tr2.Cells[0].FontFamily = fArial;
            tr2.Cells[0].FontSize = 10;
            tr2.Cells[0].FontWeight = fWeight;
            tr2.Cells[0].TextAlignment = TextAlignment.Center;
            TableRowGroup trg = new TableRowGroup();
            trg.Rows.Add(tr);
            trg.Rows.Add(tr2);
            title.RowGroups.Add(new TableRowGroup());
            title.RowGroups[0] = trg;
            doc.Blocks.Add(title);

            // Two columns are declared, but each row below adds three cells.
            Table mytable = new Table();
            mytable.CellSpacing = 0;
            for (int colmns = 0; colmns < 2; colmns++)
            {
                mytable.Columns.Add(new TableColumn());
            }
            mytable.BorderBrush = brdBrush;
            mytable.BorderThickness = new Thickness(0.5);
            TableRow trtitle = new TableRow();

            trtitle.FontFamily = fArial;
            trtitle.FontSize = 12;
            trtitle.FontWeight = fWeight;
            trtitle.Cells.Add(new TableCell(new Paragraph(new Run("BILL TO"))));
            trtitle.Cells.Add(new TableCell(new Paragraph(new Run("DELIVER TO"))));
            trtitle.Cells.Add(new TableCell(new Paragraph(new Run("INVOICE"))));
            foreach (TableCell tc in trtitle.Cells)
            {
                tc.BorderBrush = brdBrush;
                tc.TextAlignment = TextAlignment.Left;
                tc.BorderThickness = new Thickness(0, 0, 0.5, 0);
                tc.Padding = new Thickness(5);

            }
            // The rightmost cell drops its right border, so only the separators between cells are
            // drawn inside the outer table border.
            trtitle.Cells[2].BorderThickness = new Thickness(0);

            TableRow tr1 = new TableRow();
            tr1.FontFamily = fArial;
            tr1.FontSize = 10;
            tr1.FontWeight = FontWeights.Light;
            // The second billing line is added only when it is non-empty, so no blank line appears
            // for one-line addresses.
            tr1.Cells.Add(new TableCell(new Paragraph(new Run("\n" + order.FirstName + " " + order.LastName + "\n" +
                                                            order.BillingAddress1 + ((string.IsNullOrEmpty(order.BillingAddress2))? string.Empty: ("\n" + order.BillingAddress2)) + "\n" +
                                                            order.BillingCity + "\n" +
                                                            order.BillingState + "\n" +
                                                            order.BillingCountry + " - " +
                                                            order.BillingPostalCode + "\n" +
                                                            "Mobile: " + order.BillingMobile))));
            tr1.Cells[0].BorderBrush = brdBrush;
            tr1.Cells[0].BorderThickness = new Thickness(0, 0, 0.5, 0);
            tr1.Cells[0].Padding = new Thickness(5);
            tr1.Cells.Add(new TableCell(new Paragraph(new Run("\n" + order.FirstName + " " + order.LastName + "\n" +
                                                            order.ShippingAddress1 + ((string.IsNullOrEmpty(order.ShippingAddress2)) ? string.Empty : ("\n" + order.ShippingAddress2)) + "\n" +
                                                            order.ShippingCity + "\n" +
                                                            order.ShippingState + "\n" +
                                                            order.ShippingCountry + " - " +
                                                            order.ShippingPostalCode + "\n" +
                                                            "Mobile: " + order.ShippingMobile))));
            tr1.Cells[1].BorderBrush = brdBrush;
            tr1.Cells[1].BorderThickness = new Thickness(0, 0, 0.5, 0);
            tr1.Cells[1].Padding = new Thickness(5);
            // Order Date and Sales Order Date both come from CreatedDate, printed as
            // day/month/year.
            tr1.Cells.Add(new TableCell(new Paragraph(new Run("INVOICE NO: " + order.InvoiceNo + "\n" + "Order Date: " + order.CreatedDate.ToString("dd/MM/yyyy") + "\n" + "Payment Method: " + order.PaymentMethod + "\n" + "Sales Order No: " + order.OrderNumber + "\n" + "Sales Order Date: " + order.CreatedDate.ToString("dd/MM/yyyy") + "\n"))
            {
                LineHeight = 15
            }));
            tr1.Cells[2].Padding = new Thickness(5);
            mytable.RowGroups.Add(new TableRowGroup());
            mytable.RowGroups[0].Rows.Add(trtitle);
            mytable.RowGroups[0].Rows.Add(tr1);
            doc.Blocks.Add(mytable);
        

	// Each item table holds up to 15 rows. If the last page has 7 or fewer items, the totals row
	// can share that page's table.
	int RowsToDisplay = 15;
	int extraRowsToDisplay = 7;
	bool lastpage = false;
	bool isLastRow = false;
	int numberofItems = order.OrdersDetailsList.Count;
	// Integer division plus the inclusive loop below gives count/15 + 1 passes. For example, 20
	// items give passes 0 and 1, and 30 items give passes 0, 1 and 2, where the last pass has no
	// items.
	int numberofpages = numberofItems / RowsToDisplay;
	Table itemTable = new Table();
	itemTable.CellSpacing = 0;
	
	for (int pagecount = 0; pagecount <= numberofpages; pagecount++)
	{
	Table  PageTable = new Table();
	
	PageTable.CellSpacing = 0;
	Table headertable = new Table();
	// isLastRow is true only on the final pass, and only then is lastpage decided.
	isLastRow=(pagecount == numberofpages)?true:false;
        if(isLastRow)
        {
        // Remaining items on the final pass are compared with 7. For example, 20 items leave 20 -
        // 15 = 5, so lastpage becomes true; 10 items on a single page leave 10, so it stays false.
        if(numberofItems - (pagecount*RowsToDisplay)<=extraRowsToDisplay)
        {
	    lastpage=true;
	}else{
	    lastpage=false;
	}
	}
	
	// Every page after the first starts with a 50-unit spacer and a repeated company header.
	if(pagecount>0)
	{
	
	doc.Blocks.Add(AddPageBreak(50));
	headertable =  AddHeader();
	    doc.Blocks.Add(headertable);
    // When the item count is an exact multiple of 15, the final pass has nothing left (for
    // example, 30 - 2×15 = 0). lastpage is cleared so the totals go into their own table.
    if(numberofItems - (pagecount*RowsToDisplay)<=0)
    {
    lastpage=false;
    }
	
	}
	PageTable.RowGroups.Add(new TableRowGroup());
     // The column heading row is added only when this pass has items, so an empty final pass
     // yields a table with no rows.
     if(numberofItems - (pagecount*RowsToDisplay)>0)
      {
        PageTable.RowGroups[0].Rows.Add(AddItemTableHeader());
        }
	for(int rowcount=0;rowcount < RowsToDisplay;rowcount++)
	{
	
	// itemIndex is global across pages; for example, pass 1, row 0 is item 15, shown with serial
	// number 16.
	int itemIndex=(pagecount*RowsToDisplay)+rowcount ;
	int slno=itemIndex+1;
	
	// Stops early on a partial last page.
	if(itemIndex>=order.OrdersDetailsList.Count)
	{
	    break;
	}
	TableRow tr3 = new TableRow();
		
	// The five item columns are added once, with the page's first row.
	if(PageTable.Columns.Count == 0)
	{
	        // The widths 68 + 310 + 70 + 90 + 90 = 628 fit the 630-unit text width.
	        PageTable.Columns.Add(new TableColumn(){Width=new GridLength(68)});
                PageTable.Columns.Add(new TableColumn(){Width=new GridLength(310)});
                PageTable.Columns.Add(new TableColumn(){Width=new GridLength(70)});
                PageTable.Columns.Add(new TableColumn(){Width=new GridLength(90)});
                PageTable.Columns.Add(new TableColumn(){Width=new GridLength(90)});
	}

		tr3.FontFamily = fArial;
		tr3.FontSize = 10;
	        tr3.Cells.Add(new TableCell(new Paragraph(new Run((slno++).ToString()))));
		tr3.Cells[0].TextAlignment = TextAlignment.Center;
		tr3.Cells[0].Padding = new Thickness(2);
	
               tr3.Cells.Add(new TableCell(new Paragraph(new Run(order.OrdersDetailsList[itemIndex].ProductName))));
               tr3.Cells[1].TextAlignment = TextAlignment.Left;
               tr3.Cells[1].Padding = new Thickness(2);

                tr3.Cells.Add(new TableCell(new Paragraph(new Run(order.OrdersDetailsList[itemIndex].Quantity.ToString()))));
                tr3.Cells[2].TextAlignment = TextAlignment.Center;
                tr3.Cells[2].Padding = new Thickness(2);
	   
	        tr3.Cells.Add(new TableCell(new Paragraph(new Run(order.OrdersDetailsList[itemIndex].OrderPrice.ToString("0.00")))));
	
		tr3.Cells[3].TextAlignment = TextAlignment.Center;
		tr3.Cells[3].Padding = new Thickness(2);
	

	        tr3.Cells.Add(new TableCell(new Paragraph(new Run(order.OrdersDetailsList[itemIndex].Amount.ToString("0.00")))));
		tr3.Cells[4].TextAlignment = TextAlignment.Right;
		tr3.Cells[4].Padding = new Thickness(2);




	// Each cell draws only its top and right edges, and the first cell adds a left edge, so
	// neighbouring cells share single lines instead of doubling them.
	for(int cols = 0;cols <5; cols++)
	{
		tr3.Cells[cols].BorderBrush = brdBrush;
		tr3.Cells[cols].BorderThickness = new Thickness(0, 0.5, 0.5, 0);

	}
		tr3.Cells[0].BorderThickness = new Thickness(0.5, 0.5, 0.5, 0);
		PageTable.RowGroups[0].Rows.Add(tr3);
	
	}


	// The last row present gets a bottom edge too, closing the box. The guard skips empty tables,
	// where indexing the last row would fail.
	if(PageTable.RowGroups[0].Rows.Count>=1)
	{
	PageTable.RowGroups[0].Rows[PageTable.RowGroups[0].Rows.Count-1].Cells.ToList().ForEach(a=>a.BorderThickness = new Thickness(0, 0.5, 0.5, 0.5));
	        PageTable.RowGroups[0].Rows[PageTable.RowGroups[0].Rows.Count-1].Cells[0].BorderThickness = new Thickness(0.5, 0.5, 0.5, 0.5);
        	PageTable.RowGroups[0].Rows[PageTable.RowGroups[0].Rows.Count-1].Cells[4].BorderThickness = new Thickness(0, 0.5, 0.5, 0.5);
		
	}
doc.Blocks.Add(PageTable);
// Pages after the first also end with a spacer. The totals lookup relies on this when it picks the
// block before the last.
if(pagecount>0)
{
doc.Blocks.Add(AddPageBreak(50));
}

}


        // The totals row has three cells: labels spanning three columns, a currency column, and
        // the values, which together line up with the five item columns.
        TableRow tr4 = new TableRow();
        tr4.FontFamily = fArial;
        tr4.FontSize = 10;
        
	tr4.Cells.Add(new TableCell(new Paragraph(new Run("Sub Total:\n" +


        "Discount:\n" +
        "Shipping\n" +
        "Total Before GST:\n" +
        "GST\n" +
        "Grand Total:\n" +
        "Payment:\n" +
        "Amount Payable:\n"))));



        // Spanning three columns puts the labels under serial, description and quantity,
        // right-aligned next to the price column.
        tr4.Cells[0].ColumnSpan = 3;
        tr4.Cells[0].TextAlignment = TextAlignment.Right;

        tr4.Cells.Add(new TableCell(new Paragraph(new Run("SGD\n" +
            "SGD\n" +
            "SGD\n" +
            "SGD\n" +
            "SGD\n" +
            "SGD\n" +
            "SGD\n" +
            "SGD\n"))));


        tr4.Cells[1].TextAlignment = TextAlignment.Right;
        // Amount Payable is Total minus PaidAmount, floored at zero. For example, a total of 100
        // with 120 paid prints 0.00, and with 40 paid prints 60.00.
        tr4.Cells.Add(new TableCell(new Paragraph(new Run(order.SubTotal.ToString("0.00") + "\n" +
            order.Discount.ToString("0.00") + "\n" +
            order.Shipping.ToString("0.00") + "\n" +
            order.TotalBeforeGST.ToString("0.00") + "\n" +
            order.GST.ToString("0.00") + "\n" +
            order.Total.ToString("0.00") + "\n" +
            order.PaidAmount.ToString("0.00") + "\n" +
            ((order.Total - order.PaidAmount) >= 0 ? (order.Total - order.PaidAmount) : 0).ToString("0.00") + "\n"))));
        tr4.Cells[2].TextAlignment = TextAlignment.Right;

	tr4.Cells[0].BorderBrush = tr4.Cells[1].BorderBrush = tr4.Cells[2].BorderBrush = brdBrush;

	tr4.Cells.ToList().ForEach(a=>a.Padding = new Thickness(2));

	// When the totals share the last page, their cells have no top edge, because the last item row
	// already closes the box with its bottom edge.
	if(lastpage)

	{
		tr4.Cells[0].BorderThickness = new Thickness(0.5, 0, 0.5, 0.5);
		tr4.Cells[1].BorderThickness = new Thickness(0, 0, 0.5, 0.5);
		tr4.Cells[2].BorderThickness = new Thickness(0, 0, 0.5, 0.5);
		// The totals row is appended to the last page's item table. Pages after the first end with
		// a spacer, so there it is the block before the last.
		var table = (numberofpages > 0 ? doc.Blocks.LastBlock.PreviousBlock : doc.Blocks.LastBlock) as Table;
		// When numberofpages is 0, the last block is the first page's item table, since the first
		// page adds no trailing spacer.
		table.RowGroups[0].Rows.Add(tr4);
	}else
	{	

		// A detached totals row is boxed on all sides because no item table sits directly above
		// it.
		tr4.Cells[0].BorderThickness = new Thickness(0.5);
		tr4.Cells[1].BorderThickness = new Thickness(0, 0.5, 0, 0.5);
		tr4.Cells[2].BorderThickness = new Thickness(0.5);
		
		
	
		itemTable.RowGroups.Add(new TableRowGroup());
		itemTable.RowGroups[0].Rows.Add(tr4);
		// Sets BreakColumnBefore on the detached totals table.
		itemTable.BreakColumnBefore = true;
		// Spacer height depends on how full the last page is: 13 or 14 leftover items give 100, 8
		// to 12 give 150, and an exact multiple of 15 gives 10.
		int NumberOfInvisibleRows = numberofItems % RowsToDisplay > 12 ? 100 : 150;
        NumberOfInvisibleRows = numberofItems % RowsToDisplay == 0 ? 10 : NumberOfInvisibleRows;
        doc.Blocks.Add(AddPageBreak(NumberOfInvisibleRows));

		// With more than 7 leftover items, the company header is repeated above the detached
		// totals.
		if(numberofItems%RowsToDisplay>extraRowsToDisplay)
		{
		doc.Blocks.Add(AddHeader());
		}
		doc.Blocks.Add(itemTable);

		
	}
        // The footer always comes last, after the totals, in either branch.
        Table FooterTable = new Table();
        FooterTable.FontSize = 10;
        FooterTable.FontFamily = fArial;
        FooterTable.FontWeight = fWeight;

        TableRow ty = new TableRow();
        ty.Cells.Add(new TableCell(new Paragraph(new Run("\n\nAcknowledge By Customer:\n\n" +
                                                        "\n\n" +
                                                        "_______________________________\nSignature / Stamp\nDate:\t\t\t\t\t"))));
        ty.Cells[0].TextAlignment = TextAlignment.Right;
        ty.Cells[0].FontWeight = fWeight;

        TableRow ty2 = new TableRow();
        ty2.Cells.Add(new TableCell(new Paragraph(new Run("\n\nThis is a computer generated document and requires no signature.\n\n"))));
        ty2.Cells[0].TextAlignment = TextAlignment.Left;
        FooterTable.RowGroups.Add(new TableRowGroup());
        FooterTable.RowGroups[0].Rows.Add(ty);
        FooterTable.RowGroups[0].Rows.Add(ty2);
        doc.Blocks.Add(FooterTable);
        // Returns after the first print, so the loop body runs at most once; if no printer is
        // assigned, the document is built but not printed.
        while(AppSession.CheckPrinterAssigned())
        {
        PrintDialog printDialog = new PrintDialog();
        IDocumentPaginatorSource idpSource = doc;

        // A name containing a double backslash is treated as a network printer, found by matching
        // FullName among connection, local, shared and terminal-server queues; FirstOrDefault
        // leaves PrintQueue null if nothing matches.
        if(Settings.Default.InvoicePrinter.Contains(@"\\"))
        {
            var enumerationFlags = new System.Printing.EnumeratedPrintQueueTypes[]
            {
                System.Printing.EnumeratedPrintQueueTypes.Connections,
                System.Printing.EnumeratedPrintQueueTypes.Local,
                System.Printing.EnumeratedPrintQueueTypes.Shared,
                System.Printing.EnumeratedPrintQueueTypes.TerminalServer
            };
                    var localPrintServer = new System.Printing.LocalPrintServer();
                    var queue = localPrintServer.GetPrintQueues(enumerationFlags);
            printDialog.PrintQueue = queue.Where(x => x.FullName == Settings.Default.InvoicePrinter).FirstOrDefault();
        }
        else
        {
            // Other names are looked up directly as queues on the local print server.
            printDialog.PrintQueue = new System.Printing.LocalPrintServer().GetPrintQueue(Settings.Default.InvoicePrinter);  
        }

        // Printing uses the FlowDocument's paginator, which splits the blocks into pages of the
        // size set at the top.
        printDialog.PrintDocument(idpSource.DocumentPaginator, "Printing Invoice");

           return;
           
    }
    }
            
/// <summary>
/// Returns a new company header table each call: logo on the left, an empty middle cell, and
/// contact lines right-aligned at size 9. A new instance is needed because one block cannot be
/// added to the document twice.
/// </summary>
private static Table AddHeader()
        {
            Table HeaderTable = new Table();
            for (int cols = 0; cols < 2; cols++)
            {
                HeaderTable.Columns.Add(new TableColumn());
            }
            TableRow trhead = new TableRow();

            Image image = new Image();
            // Loads the logo from the application's embedded resources through a pack URI.
            Uri imageIconUri = new Uri("pack://application:,,,/Resources/Images/Logo.jpg", UriKind.Absolute);
        BitmapImage biImg = new BitmapImage(imageIconUri);
            image.Source = biImg;
            image.Height = 100;
            image.Width = 125;
            image.HorizontalAlignment = HorizontalAlignment.Left;
            trhead.Cells.Add(new TableCell(new BlockUIContainer(image)));
            // The empty middle cell pushes the address text into a third cell on the right.
            trhead.Cells.Add(new TableCell());
            trhead.Cells[0].TextAlignment = TextAlignment.Left;

            trhead.Cells.Add(new TableCell(new Paragraph(new Run("1 Sample Street" + "\n" +
                                                            "#01-01 Example Tower" + "\n" +
                                                            "Singapore 000000" + "\n" +
                                                            "Reg.No. 12345678A" + "\n" +
                                                            "Tel: (65)  5550 0100" + "\n" +
                                                            "Fax: (65) 5550 0199" + "\n" +
                                                            "Email: sales@pos-vendor.example" + "\n" +
                                                            "Website: www.pos-vendor.example"))));
            trhead.Cells[2].FontFamily = fArial;
            trhead.Cells[2].TextAlignment = TextAlignment.Right;
            trhead.Cells[2].FontSize = 9;
            trhead.Cells[2].FontWeight = fWeight;
            HeaderTable.RowGroups.Add(new TableRowGroup());
            HeaderTable.RowGroups[0].Rows.Add(trhead);
            return HeaderTable;
        }

        /// <summary>
        /// Builds the column heading row in the same order and border scheme as the item rows: top
        /// and right edges, plus a left edge on the first cell.
        /// </summary>
        private static TableRow AddItemTableHeader()
        {
            TableRow itemTableHeader = new TableRow();
            itemTableHeader.FontFamily = new System.Windows.Media.FontFamily("Arial");
            itemTableHeader.FontSize = 10;
            itemTableHeader.FontWeight = FontWeights.SemiBold;
            itemTableHeader.Cells.Add(new TableCell(new Paragraph(new Run("Sl.No"))));
            itemTableHeader.Cells.Add(new TableCell(new Paragraph(new Run("Item Descriptions"))));
            itemTableHeader.Cells.Add(new TableCell(new Paragraph(new Run("Qty"))));
            itemTableHeader.Cells.Add(new TableCell(new Paragraph(new Run("Unit Price"))));
            itemTableHeader.Cells.Add(new TableCell(new Paragraph(new Run("Amount"))));
            for (int cols = 0; cols < 5; cols++)
            {
                itemTableHeader.Cells[cols].BorderBrush = brdBrush;
                itemTableHeader.Cells[cols].BorderThickness = new Thickness(0, 0.5, 0.5, 0);
                itemTableHeader.Cells[cols].TextAlignment = TextAlignment.Center;
                itemTableHeader.Cells[cols].Padding = new Thickness(2);
            }

            itemTableHeader.Cells[0].BorderThickness = new Thickness(0.5, 0.5, 0.5, 0);
            return itemTableHeader;
        }

        /// <summary>
        /// Returns an empty four-row table whose height scales with the given value, used as
        /// LineHeight; callers use it as vertical spacing between blocks.
        /// </summary>
        private static Table AddPageBreak(int RowsToDisplay)
        {
            Table pagebreakTable = new Table();
            pagebreakTable.LineHeight = RowsToDisplay;
            pagebreakTable.RowGroups.Add(new TableRowGroup());
            pagebreakTable.RowGroups[0].Rows.Add(new TableRow());
            pagebreakTable.RowGroups[0].Rows.Add(new TableRow());
            pagebreakTable.RowGroups[0].Rows.Add(new TableRow());
            pagebreakTable.RowGroups[0].Rows.Add(new TableRow());
            return pagebreakTable;
        }
     
    }
}
