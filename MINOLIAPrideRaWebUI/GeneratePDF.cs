/*
 * Builds three kinds of PDF (tax invoice, delivery order and quotation) in memory with iTextSharp
 * and writes each one to an ASP.NET HTTP response. Each public method loads one record through a
 * business-layer GetItem call. It then opens an A4 Document tied to a MemoryStream by a PdfWriter
 * and adds a series of tables: the letterhead from AddHeader, a title and address block, item rows
 * paged by fixed counts with column headings from ItemDetailHeaders or ItemDODetailHeaders, and
 * closing totals or acknowledgement blocks. The order of calls matters: PdfWriter.GetInstance
 * before Open, all content between Open and Close, and the stream bytes read only after Close.
 * Images are found through HttpContext.Current, so these methods only work while a request is
 * being served.
 */
using System;
using System.IO;
using System.Linq;
using iTextSharp.text;
using iTextSharp.text.pdf;
using System.Web;
using MINOLIA.PrideRa.Entities;
using MINOLIA.PrideRa.BAL;
using MINOLIA.PrideRa.Utilities;

namespace MINOLIA.PrideRa.WebUI
{
    /// <summary>
    /// The class holds no fields, so every call builds its own Document, stream and tables, and
    /// calls from separate requests share no in-memory state.
    /// </summary>
    public static class GeneratePDF
    {

        /// <summary>
        /// Renders the tax invoice for one order and sends it as the whole response body. When
        /// isDownload is true the PDF goes out as an attachment named Invoice.pdf; otherwise no
        /// content-disposition header is sent. The method ends the response, so the caller should
        /// treat the call as the last thing it does for the request.
        /// </summary>
        public static void GenerateInvoicePDF(Guid ordersID, bool isDownload, System.Web.HttpResponse response)
        {
            // Only ordersID is a real criterion here; the other arguments are passed as empty or
            // minimum values. The returned order and its OrdersDetailsList are used directly
            // below, so the order must exist and its detail list must not be null.
            Orders orders = OrdersBL.GetItem(ordersID, Guid.Empty, string.Empty, DateTime.MinValue, DateTime.MinValue);

            // ms is declared outside the using statement so that its bytes can still be read after
            // the block disposes it. MemoryStream.ToArray keeps returning the buffered content
            // after the stream is closed.
            MemoryStream ms;
            using (ms = new MemoryStream()) //Creating an instance of memory stream for holding our memory data.
            {
                //Creating an instance of Document class of iTextsharp.text
                //The paper size is supplied when creating the Document object
                Document doc = new Document(PageSize.A4);

                //Creating an instance of PdfWriter class of iTextsharp.text.pdf
                //The instance creation is very essential as in the absence of 
                //this the memory stream will remain hold but will not be written with our pdf data.
                //PdfWriter takes the document object and memorystream instance as paramter. 
                PdfWriter.GetInstance(doc, ms);

                //The following statement is required to pen the PDF document.
                //Before this statemenet is called , the document is initializaed but not ready till then 
                doc.Open();
               
                //Create new page
                doc.NewPage();

                // These three locals are reused for every cell, table and width array built below;
                // each new table replaces the previous reference once it has been added to the
                // document.
                PdfPCell objPdfPCell = null;
                PdfPTable tblRecDtl;
                float[] widths;

                // The letterhead is added first on page one. Every page this method starts later
                // with NewPage calls AddHeader again, so each page begins with the same block.
                doc.Add(AddHeader());

                // This is a one-column table of borderless cells holding the document title and
                // the GST line.
                tblRecDtl = new PdfPTable(1);
                tblRecDtl.TotalWidth = 500;

                // The two leading line breaks push the title down, leaving space between it and
                // the letterhead.
                Paragraph title = new Paragraph("\n\nTAX INVOICE\n", new iTextSharp.text.Font(iTextSharp.text.Font.HELVETICA, 12, iTextSharp.text.Font.BOLD, iTextSharp.text.BaseColor.Black));
                title.Alignment = Element.ALIGN_CENTER;
                objPdfPCell = new PdfPCell(title);
                objPdfPCell.Border = 0;
                objPdfPCell.HorizontalAlignment = PdfPCell.ALIGN_CENTER;
                objPdfPCell.VerticalAlignment = PdfPCell.ALIGN_TOP;
                tblRecDtl.AddCell(objPdfPCell);

                title = new Paragraph("GST No. 12345678X\n\n", new iTextSharp.text.Font(iTextSharp.text.Font.HELVETICA, 10, iTextSharp.text.Font.BOLD, iTextSharp.text.BaseColor.Black));
                title.Alignment = Element.ALIGN_JUSTIFIED;
                objPdfPCell = new PdfPCell(title);
                objPdfPCell.Border = 0;
                objPdfPCell.HorizontalAlignment = PdfPCell.ALIGN_CENTER;
                objPdfPCell.VerticalAlignment = PdfPCell.ALIGN_TOP;
                tblRecDtl.AddCell(objPdfPCell);

                doc.Add(tblRecDtl);

                // Three cells sit side by side: bill-to, deliver-to and invoice details. No widths
                // are set, so the three columns share the width equally.
                tblRecDtl = new PdfPTable(3);
                tblRecDtl.TotalWidth = 500;

                // The address block has one value per line. The {3} slot is empty when
                // BillingAddress2 is null or empty, so no blank line appears; otherwise it adds a
                // line break and then the second address line. Country and postal code share one
                // line joined by " - ", and the mobile number is last, after its "Mobile: " label.
                string data = string.Format("\n{0} {1}\n{2}{3}\n{4}\n{5}\n{6} - {7}\n{8}", orders.FirstName, orders.LastName, orders.BillingAddress1, (string.IsNullOrEmpty(orders.BillingAddress2) ? string.Empty : "\n" + orders.BillingAddress2), orders.BillingCity, orders.BillingState, orders.BillingCountry, orders.BillingPostalCode, "Mobile: " + orders.BillingMobile);
                Phrase phrase = new Phrase();
                // The bold 12pt heading chunk and the 10pt data chunk share one Phrase. The data
                // starts with a line break, so the address begins on the line below the heading.
                phrase.Add(new iTextSharp.text.Chunk("BILL TO", iTextSharp.text.FontFactory.GetFont("Helvetica", 12, iTextSharp.text.Font.BOLD, iTextSharp.text.BaseColor.Black)));
                phrase.Add(new iTextSharp.text.Chunk(data, iTextSharp.text.FontFactory.GetFont("Helvetica", 10, iTextSharp.text.Font.NORMAL, iTextSharp.text.BaseColor.Black)));
                objPdfPCell = new PdfPCell(phrase);
                // SetLeading(1f, 1.5f) gives a line spacing of 1 point plus 1.5 times the font
                // size. For the 10pt data that is 1 + 15 = 16 points per line.
                objPdfPCell.SetLeading(1f, 1.5f);
                objPdfPCell.HorizontalAlignment = PdfPCell.ALIGN_LEFT;
                objPdfPCell.VerticalAlignment = PdfPCell.ALIGN_TOP;
                tblRecDtl.AddCell(objPdfPCell);

                // The same layout as the bill-to block, built from the shipping fields. The name
                // line still comes from the order's FirstName and LastName.
                data = string.Format("\n{0} {1}\n{2}{3}\n{4}\n{5}\n{6} - {7}\n{8}", orders.FirstName, orders.LastName, orders.ShippingAddress1, (string.IsNullOrEmpty(orders.ShippingAddress2) ? string.Empty : "\n" + orders.ShippingAddress2), orders.ShippingCity, orders.ShippingState, orders.ShippingCountry, orders.ShippingPostalCode, "Mobile: " + orders.ShippingMobile);
                phrase = new Phrase();
                phrase.Add(new iTextSharp.text.Chunk("DELIVER TO", iTextSharp.text.FontFactory.GetFont("Helvetica", 12, iTextSharp.text.Font.BOLD, iTextSharp.text.BaseColor.Black)));
                phrase.Add(new iTextSharp.text.Chunk(data, iTextSharp.text.FontFactory.GetFont("Helvetica", 10, iTextSharp.text.Font.NORMAL, iTextSharp.text.BaseColor.Black)));
                objPdfPCell = new PdfPCell(phrase);
                objPdfPCell.SetLeading(1f, 1.5f);
                objPdfPCell.HorizontalAlignment = PdfPCell.ALIGN_LEFT;
                objPdfPCell.VerticalAlignment = PdfPCell.ALIGN_TOP;
                tblRecDtl.AddCell(objPdfPCell);

                // Both Order Date and Sales Order Date come from CreatedDate. In the "dd/MM/yyyy"
                // format the "/" is replaced by the current culture's date separator, so the
                // output follows the server culture.
                data = string.Format("INVOICE NO: {0}\n{1}\n{2}\n{3}\n{4}\n", orders.InvoiceNo, "Order Date: " + orders.CreatedDate.ToString("dd/MM/yyyy"), "Payment Method: " + orders.PaymentMethod, "Sales Order No: " + orders.OrderNumber, "Sales Order Date: " + orders.CreatedDate.ToString("dd/MM/yyyy"));
                phrase = new Phrase();
                phrase.Add(new iTextSharp.text.Chunk(data, iTextSharp.text.FontFactory.GetFont("Helvetica", 10, iTextSharp.text.Font.NORMAL, iTextSharp.text.BaseColor.Black)));
                objPdfPCell = new PdfPCell(phrase);
                objPdfPCell.SetLeading(1f, 1.5f);
                objPdfPCell.HorizontalAlignment = PdfPCell.ALIGN_LEFT;
                objPdfPCell.VerticalAlignment = PdfPCell.ALIGN_TOP;
                tblRecDtl.AddCell(objPdfPCell);

                // The three-column block is added after all three cells exist. A PdfPTable only
                // lays out complete rows of its column count.
                doc.Add(tblRecDtl);

                // pageSizeRowCnt is the number of item rows on each page. pageSizeRowCntFirstPage
                // is the limit for the items on the last pass: at or below it the totals stay on
                // the same page, and above it (only when all items fit one pass) the totals move
                // to a new page.
                int pageSizeRowCnt = 15;
                int pageSizeRowCntFirstPage = 7;
                bool lastPage = false;
                bool emptyPage = false;
                int rowCount = orders.OrdersDetailsList.Count;
                // Integer division gives the index of the last loop pass, so the loop runs
                // rowsPages + 1 times. With 20 items rowsPages is 1, giving passes of 15 and 5
                // items. With exactly 15 items it is also 1, and the second pass has no items.
                int rowsPages = rowCount / pageSizeRowCnt;

                // Each pass lays out up to pageSizeRowCnt items. Every pass after the first starts
                // on a fresh page.
                for (int rowPages = 0; rowPages <= rowsPages; rowPages++)
                {
                    // Only the final pass sets emptyPage from the number of items left. On earlier
                    // passes emptyPage keeps its previous value.
                    lastPage = (rowPages == rowsPages ? true : false);

                    if (lastPage)
                    {
                        // Items left for this pass = rowCount - rowPages * 15. For 10 items on
                        // pass 0 that is 10, which is above 7, so emptyPage becomes false. For 5
                        // items it is 5, so emptyPage becomes true.
                        if ((rowCount - (rowPages * pageSizeRowCnt)) <= pageSizeRowCntFirstPage)
                        {
                            emptyPage = true;
                        }
                        else
                        {
                            emptyPage = false;
                        }
                    }

                    // Later passes force a page break and repeat the letterhead before any item
                    // rows.
                    if (rowPages > 0)
                    {
                        doc.NewPage();
                        doc.Add(AddHeader());

                        // When rowCount is an exact multiple of 15, the final pass has no items
                        // left and emptyPage is cleared. That pass has already started a page
                        // holding only the letterhead.
                        if (!((rowCount - (rowPages * pageSizeRowCnt)) > 0))
                        {
                            emptyPage = false;
                        }
                    }

                    // Spacing and column headings are added only when this pass has items. A pass
                    // with none leaves its new page with just the letterhead, and the totals that
                    // follow land there.
                    if ((rowCount - (rowPages * pageSizeRowCnt)) > 0)
                    {
                        tblRecDtl = new PdfPTable(1);
                        tblRecDtl.TotalWidth = 500;

                        // A borderless cell of blank lines gives vertical space between the block
                        // above and the item headings.
                        title = new Paragraph("\n\n  ", new iTextSharp.text.Font(iTextSharp.text.Font.HELVETICA, 10, iTextSharp.text.Font.BOLD, iTextSharp.text.BaseColor.Black));
                        title.Alignment = Element.ALIGN_CENTER;
                        objPdfPCell = new PdfPCell(title);
                        objPdfPCell.Border = 0;
                        objPdfPCell.HorizontalAlignment = PdfPCell.ALIGN_CENTER;
                        objPdfPCell.VerticalAlignment = PdfPCell.ALIGN_TOP;
                        tblRecDtl.AddCell(objPdfPCell);

                        doc.Add(tblRecDtl);

                        doc.Add(ItemDetailHeaders());
                    }

                    // The inner loop stops early, through the break below, once rowIndex runs past
                    // the last item, so a short final pass prints only the remaining items.
                    for (int rowPageSize = 0; rowPageSize < pageSizeRowCnt; rowPageSize++)
                    {
                        // rowIndex is the item's position in the whole list. On pass 1 at position
                        // 3 it is 1 * 15 + 3 = 18.
                        int rowIndex = rowPages * pageSizeRowCnt + rowPageSize;

                        if (!(rowIndex < orders.OrdersDetailsList.Count))
                            break;

                        // Each item is its own five-column table. The relative widths
                        // 50/250/50/75/75 (total 500) must stay the same as in ItemDetailHeaders,
                        // or the item columns will not line up under the headings.
                        tblRecDtl = new PdfPTable(5);
                        tblRecDtl.TotalWidth = 500;
                        widths = new float[] { 50, 250, 50, 75, 75 };
                        tblRecDtl.SetWidths(widths);

                        // The serial number is rowIndex + 1, so numbering continues across pages.
                        // The first item on page two is 16.
                        title = new Paragraph((rowIndex + 1).ToString(), new iTextSharp.text.Font(iTextSharp.text.Font.HELVETICA, 10, iTextSharp.text.Font.NORMAL, iTextSharp.text.BaseColor.Black));
                        title.Alignment = Element.ALIGN_CENTER;
                        objPdfPCell = new PdfPCell(title);
                        objPdfPCell.HorizontalAlignment = PdfPCell.ALIGN_CENTER;
                        objPdfPCell.VerticalAlignment = PdfPCell.ALIGN_MIDDLE;
                        tblRecDtl.AddCell(objPdfPCell);

                        title = new Paragraph(orders.OrdersDetailsList[rowIndex].ProductName, new iTextSharp.text.Font(iTextSharp.text.Font.HELVETICA, 10, iTextSharp.text.Font.NORMAL, iTextSharp.text.BaseColor.Black));
                        title.Alignment = Element.ALIGN_LEFT;
                        objPdfPCell = new PdfPCell(title);
                        objPdfPCell.HorizontalAlignment = PdfPCell.ALIGN_LEFT;
                        objPdfPCell.VerticalAlignment = PdfPCell.ALIGN_MIDDLE;
                        tblRecDtl.AddCell(objPdfPCell);

                        title = new Paragraph(orders.OrdersDetailsList[rowIndex].Quantity.ToString(), new iTextSharp.text.Font(iTextSharp.text.Font.HELVETICA, 10, iTextSharp.text.Font.NORMAL, iTextSharp.text.BaseColor.Black));
                        title.Alignment = Element.ALIGN_CENTER;
                        objPdfPCell = new PdfPCell(title);
                        objPdfPCell.HorizontalAlignment = PdfPCell.ALIGN_CENTER;
                        objPdfPCell.VerticalAlignment = PdfPCell.ALIGN_MIDDLE;
                        tblRecDtl.AddCell(objPdfPCell);

                        // "0.00" rounds to two decimals, so 3.456 prints as 3.46. The decimal
                        // separator follows the current culture.
                        title = new Paragraph(orders.OrdersDetailsList[rowIndex].OrderPrice.ToString("0.00"), new iTextSharp.text.Font(iTextSharp.text.Font.HELVETICA, 10, iTextSharp.text.Font.NORMAL, iTextSharp.text.BaseColor.Black));
                        title.Alignment = Element.ALIGN_CENTER;
                        objPdfPCell = new PdfPCell(title);
                        objPdfPCell.HorizontalAlignment = PdfPCell.ALIGN_CENTER;
                        objPdfPCell.VerticalAlignment = PdfPCell.ALIGN_MIDDLE;
                        tblRecDtl.AddCell(objPdfPCell);

                        // The Amount column shows the detail's stored Amount; it is not computed
                        // here from Quantity and OrderPrice.
                        title = new Paragraph(orders.OrdersDetailsList[rowIndex].Amount.ToString("0.00"), new iTextSharp.text.Font(iTextSharp.text.Font.HELVETICA, 10, iTextSharp.text.Font.NORMAL, iTextSharp.text.BaseColor.Black));
                        title.Alignment = Element.ALIGN_RIGHT;
                        objPdfPCell = new PdfPCell(title);
                        objPdfPCell.HorizontalAlignment = PdfPCell.ALIGN_RIGHT;
                        objPdfPCell.VerticalAlignment = PdfPCell.ALIGN_MIDDLE;
                        tblRecDtl.AddCell(objPdfPCell);

                        doc.Add(tblRecDtl);
                    }
                }

                // The totals use widths 350/75/75, so their last two columns sit under the item
                // table's Unit Price and Amount columns, which are also 75 each.
                tblRecDtl = new PdfPTable(3);
                tblRecDtl.TotalWidth = 500;
                widths = new float[] { 350, 75, 75 };
                tblRecDtl.SetWidths(widths);

                // Labels, currency codes and values are three separate cells with one line per
                // entry. They line up only while all three have the same number of lines (eight
                // here) and the same leading.
                title = new Paragraph("Sub Total:\nDiscount:\nShipping\nTotal Before GST:\nGST\nGrand Total:\nPayment:\nAmount Payable:\n", new iTextSharp.text.Font(iTextSharp.text.Font.HELVETICA, 10, iTextSharp.text.Font.NORMAL, iTextSharp.text.BaseColor.Black));
                title.Alignment = Element.ALIGN_RIGHT;
                objPdfPCell = new PdfPCell(title);
                objPdfPCell.SetLeading(1f, 1.5f);
                objPdfPCell.HorizontalAlignment = PdfPCell.ALIGN_RIGHT;
                objPdfPCell.VerticalAlignment = PdfPCell.ALIGN_MIDDLE;
                tblRecDtl.AddCell(objPdfPCell);

                title = new Paragraph("SGD\nSGD\nSGD\nSGD\nSGD\nSGD\nSGD\nSGD\n", new iTextSharp.text.Font(iTextSharp.text.Font.HELVETICA, 10, iTextSharp.text.Font.NORMAL, iTextSharp.text.BaseColor.Black));
                title.Alignment = Element.ALIGN_RIGHT;
                objPdfPCell = new PdfPCell(title);
                objPdfPCell.SetLeading(1f, 1.5f);
                objPdfPCell.HorizontalAlignment = PdfPCell.ALIGN_RIGHT;
                objPdfPCell.VerticalAlignment = PdfPCell.ALIGN_MIDDLE;
                tblRecDtl.AddCell(objPdfPCell);

                // Amount Payable is Total minus PaidAmount, floored at zero. With Total 107.00 and
                // PaidAmount 50.00 it prints 57.00. With PaidAmount 120.00 the difference is
                // negative, so it prints 0.00.
                string data1 = string.Format("{0}\n{1}\n{2}\n{3}\n{4}\n{5}\n{6}\n{7}\n", orders.SubTotal.ToString("0.00"), orders.Discount.ToString("0.00"), orders.Shipping.ToString("0.00"), orders.TotalBeforeGST.ToString("0.00"), orders.GST.ToString("0.00"), orders.Total.ToString("0.00"), orders.PaidAmount.ToString("0.00"), ((orders.Total - orders.PaidAmount) >= 0 ? (orders.Total - orders.PaidAmount) : 0).ToString("0.00"));
                title = new Paragraph(data1, new iTextSharp.text.Font(iTextSharp.text.Font.HELVETICA, 10, iTextSharp.text.Font.BOLD, iTextSharp.text.BaseColor.Black));
                title.Alignment = Element.ALIGN_RIGHT;
                objPdfPCell = new PdfPCell(title);
                objPdfPCell.SetLeading(1f, 1.5f);
                objPdfPCell.HorizontalAlignment = PdfPCell.ALIGN_RIGHT;
                objPdfPCell.VerticalAlignment = PdfPCell.ALIGN_MIDDLE;
                tblRecDtl.AddCell(objPdfPCell);

                // This block runs only when all items fit one pass (rowsPages is 0) and more than
                // 7 of them were printed. In that case the totals start a new page with the
                // letterhead and a spacer. With 10 items emptyPage is false, so the totals move.
                // With 5 items they stay under the rows. With 15 or more items rowsPages is not 0,
                // so this block never runs.
                if (!emptyPage && rowsPages == 0)
                {
                    doc.NewPage();
                    doc.Add(AddHeader());

                    // The spacer uses its own variable so that tblRecDtl still holds the totals
                    // table added after this block.
                    PdfPTable tblSpacer = new PdfPTable(1);
                    tblSpacer.TotalWidth = 500;

                    title = new Paragraph("\n  ", new iTextSharp.text.Font(iTextSharp.text.Font.HELVETICA, 10, iTextSharp.text.Font.BOLD, iTextSharp.text.BaseColor.Black));
                    title.Alignment = Element.ALIGN_CENTER;
                    objPdfPCell = new PdfPCell(title);
                    objPdfPCell.Border = 0;
                    objPdfPCell.HorizontalAlignment = PdfPCell.ALIGN_CENTER;
                    objPdfPCell.VerticalAlignment = PdfPCell.ALIGN_TOP;
                    tblSpacer.AddCell(objPdfPCell);

                    doc.Add(tblSpacer);
                }

                // The totals are added only after the page decision above, so they land either
                // below the item rows or at the top of the new page.
                doc.Add(tblRecDtl);

                tblRecDtl = new PdfPTable(1);
                tblRecDtl.TotalWidth = 500;

                // The run of blank lines leaves vertical room above the signature line, and the
                // 1.5 leading multiplier enlarges that room.
                title = new Paragraph("\n\nAcknowledge By Customer:\n\n\n\n\n\n\n\n_______________________________\nSignature / Stamp\nDate:", new iTextSharp.text.Font(iTextSharp.text.Font.HELVETICA, 10, iTextSharp.text.Font.BOLD, iTextSharp.text.BaseColor.Black));
                title.Alignment = Element.ALIGN_RIGHT;
                objPdfPCell = new PdfPCell(title);
                objPdfPCell.SetLeading(1f, 1.5f);
                objPdfPCell.Border = 0;
                objPdfPCell.HorizontalAlignment = PdfPCell.ALIGN_RIGHT;
                objPdfPCell.VerticalAlignment = PdfPCell.ALIGN_TOP;
                tblRecDtl.AddCell(objPdfPCell);

                // This second cell goes in the same one-column table, so it prints directly below
                // the signature block.
                title = new Paragraph("This is a computer generated document and requires no signature.\n\n", new iTextSharp.text.Font(iTextSharp.text.Font.HELVETICA, 10, iTextSharp.text.Font.NORMAL, iTextSharp.text.BaseColor.Black));
                title.Alignment = Element.ALIGN_LEFT;
                objPdfPCell = new PdfPCell(title);
                objPdfPCell.Border = 0;
                objPdfPCell.HorizontalAlignment = PdfPCell.ALIGN_LEFT;
                objPdfPCell.VerticalAlignment = PdfPCell.ALIGN_TOP;
                tblRecDtl.AddCell(objPdfPCell);

                doc.Add(tblRecDtl);

                // Close writes the end of the PDF into ms. Bytes read before this point would form
                // an incomplete file.
                doc.Close();
            }

            //Write the PDF document to the web browser.            
            if (isDownload)
            {
                // ClearContent and ClearHeaders drop anything the page had already buffered, so
                // the PDF bytes alone make up the response body.
                response.ClearContent();
                response.ClearHeaders();
                response.ContentType = "application/pdf";
                // The attachment disposition with a fixed file name makes the browser offer to
                // save the file rather than show it.
                response.AddHeader("content-disposition", "attachment; filename=Invoice.pdf");
                response.BinaryWrite(ms.ToArray());
            }
            else
            {
                // Without a content-disposition header the browser chooses how to show the PDF,
                // usually in its own viewer.
                response.ClearContent();
                response.ClearHeaders();
                response.ContentType = "application/pdf";
               
                response.BinaryWrite(ms.ToArray());
            }
            // Flush sends the buffered PDF to the client. End then stops the request; in ASP.NET
            // it raises ThreadAbortException, so code after this method in the caller does not run
            // in the normal flow.
            response.Flush();
            response.Clear();
            response.End();
        }

        /// <summary>
        /// Builds the letterhead table that starts every page of all three documents. It is built
        /// fresh on each call, because a table added to the document should not be reused on
        /// another page.
        /// </summary>
        private static PdfPTable AddHeader()
        {
            PdfPTable tblRecDtl = new PdfPTable(2);
            PdfPCell objPdfPCell = null;

            tblRecDtl.TotalWidth = 500;
            // Two equal columns: the logo goes on the left and the contact details on the right.
            float[] widths = new float[] { 250, 250 };
            tblRecDtl.SetWidths(widths);

            // MapPath resolves the app-relative path to a file on disk through the current
            // request, so this needs HttpContext.Current and the logo file must exist at that
            // path.
            Image logo = iTextSharp.text.Image.GetInstance(HttpContext.Current.Server.MapPath("~/Admin/Images/logo.png"));
            logo.Alignment = Element.ALIGN_LEFT;
            // ScaleToFit shrinks or enlarges the logo to fit within 80 by 80 points while keeping
            // its aspect ratio.
            logo.ScaleToFit(80f, 80f);
            objPdfPCell = new PdfPCell(logo);
            objPdfPCell.Border = 0;
            objPdfPCell.HorizontalAlignment = PdfPCell.ALIGN_LEFT;
            objPdfPCell.VerticalAlignment = PdfPCell.ALIGN_TOP;
            tblRecDtl.AddCell(objPdfPCell);

            string data = "1 Example Road\n#01-01 Example Building\nSingapore\nReg.No. 12345678X\nTel: (65)  6000 0000\nFax: (65) 6000 0001\nEmail: sales@company.example\nWebsite: www.company.example";
            // 7pt bold text keeps the contact block compact next to the logo.
            Paragraph p = new Paragraph(data, new iTextSharp.text.Font(iTextSharp.text.Font.HELVETICA, 7, iTextSharp.text.Font.BOLD, iTextSharp.text.BaseColor.Black));
            p.Alignment = Element.ALIGN_LEFT;
            objPdfPCell = new PdfPCell(p);
            objPdfPCell.SetLeading(1f, 1.5f);
            objPdfPCell.Border = 0;
            // The cell is right-aligned, so the text lines sit against the right edge of the
            // second 250-wide column.
            objPdfPCell.HorizontalAlignment = PdfPCell.ALIGN_RIGHT;
            objPdfPCell.VerticalAlignment = PdfPCell.ALIGN_TOP;
            tblRecDtl.AddCell(objPdfPCell);

            // This third cell falls into a second row of the two-column table and gives a little
            // blank space below the letterhead.
            p = new Paragraph("\n\n ", new iTextSharp.text.Font(iTextSharp.text.Font.HELVETICA, 7, iTextSharp.text.Font.BOLD, iTextSharp.text.BaseColor.Black));
            p.Alignment = Element.ALIGN_LEFT;
            objPdfPCell = new PdfPCell(p);
            objPdfPCell.SetLeading(1f, 1.5f);
            objPdfPCell.Border = 0;
            objPdfPCell.HorizontalAlignment = PdfPCell.ALIGN_RIGHT;
            objPdfPCell.VerticalAlignment = PdfPCell.ALIGN_TOP;
            tblRecDtl.AddCell(objPdfPCell);

            return tblRecDtl;
        }

        /// <summary>
        /// Column headings for priced item rows, used by the invoice and quotation generators. The
        /// widths 50/250/50/75/75 must match the per-item tables built there.
        /// </summary>
        private static PdfPTable ItemDetailHeaders()
        {
            PdfPTable tblRecDtl = new PdfPTable(5);
            PdfPCell objPdfPCell = null;

            tblRecDtl.TotalWidth = 500;
            float[] widths = new float[] { 50, 250, 50, 75, 75 };
            tblRecDtl.SetWidths(widths);

            Paragraph title = new Paragraph("Sl.No", new iTextSharp.text.Font(iTextSharp.text.Font.HELVETICA, 10, iTextSharp.text.Font.BOLD, iTextSharp.text.BaseColor.Black));
            title.Alignment = Element.ALIGN_CENTER;
            objPdfPCell = new PdfPCell(title);
            objPdfPCell.HorizontalAlignment = PdfPCell.ALIGN_CENTER;
            objPdfPCell.VerticalAlignment = PdfPCell.ALIGN_MIDDLE;
            tblRecDtl.AddCell(objPdfPCell);

            title = new Paragraph("Item Descriptions", new iTextSharp.text.Font(iTextSharp.text.Font.HELVETICA, 10, iTextSharp.text.Font.BOLD, iTextSharp.text.BaseColor.Black));
            title.Alignment = Element.ALIGN_CENTER;
            objPdfPCell = new PdfPCell(title);
            objPdfPCell.HorizontalAlignment = PdfPCell.ALIGN_CENTER;
            objPdfPCell.VerticalAlignment = PdfPCell.ALIGN_MIDDLE;
            tblRecDtl.AddCell(objPdfPCell);

            title = new Paragraph("Qty", new iTextSharp.text.Font(iTextSharp.text.Font.HELVETICA, 10, iTextSharp.text.Font.BOLD, iTextSharp.text.BaseColor.Black));
            title.Alignment = Element.ALIGN_CENTER;
            objPdfPCell = new PdfPCell(title);
            objPdfPCell.HorizontalAlignment = PdfPCell.ALIGN_CENTER;
            objPdfPCell.VerticalAlignment = PdfPCell.ALIGN_MIDDLE;
            tblRecDtl.AddCell(objPdfPCell);

            title = new Paragraph("Unit Price", new iTextSharp.text.Font(iTextSharp.text.Font.HELVETICA, 10, iTextSharp.text.Font.BOLD, iTextSharp.text.BaseColor.Black));
            title.Alignment = Element.ALIGN_CENTER;
            objPdfPCell = new PdfPCell(title);
            objPdfPCell.HorizontalAlignment = PdfPCell.ALIGN_CENTER;
            objPdfPCell.VerticalAlignment = PdfPCell.ALIGN_MIDDLE;
            tblRecDtl.AddCell(objPdfPCell);

            title = new Paragraph("Amount", new iTextSharp.text.Font(iTextSharp.text.Font.HELVETICA, 10, iTextSharp.text.Font.BOLD, iTextSharp.text.BaseColor.Black));
            title.Alignment = Element.ALIGN_CENTER;
            objPdfPCell = new PdfPCell(title);
            objPdfPCell.HorizontalAlignment = PdfPCell.ALIGN_CENTER;
            objPdfPCell.VerticalAlignment = PdfPCell.ALIGN_MIDDLE;
            tblRecDtl.AddCell(objPdfPCell);

            return tblRecDtl;
        }

        /// <summary>
        /// Column headings for delivery order rows: serial number, description and quantity. The
        /// widths 50/400/50 must match the per-item tables in GenerateDOPDF.
        /// </summary>
        private static PdfPTable ItemDODetailHeaders()
        {
            PdfPTable tblRecDtl = new PdfPTable(3);
            PdfPCell objPdfPCell = null;

            tblRecDtl.TotalWidth = 500;
            float[] widths = new float[] { 50, 400, 50 };
            tblRecDtl.SetWidths(widths);

            Paragraph title = new Paragraph("Sl.No", new iTextSharp.text.Font(iTextSharp.text.Font.HELVETICA, 10, iTextSharp.text.Font.BOLD, iTextSharp.text.BaseColor.Black));
            title.Alignment = Element.ALIGN_CENTER;
            objPdfPCell = new PdfPCell(title);
            objPdfPCell.HorizontalAlignment = PdfPCell.ALIGN_CENTER;
            objPdfPCell.VerticalAlignment = PdfPCell.ALIGN_MIDDLE;
            tblRecDtl.AddCell(objPdfPCell);

            title = new Paragraph("Item Descriptions", new iTextSharp.text.Font(iTextSharp.text.Font.HELVETICA, 10, iTextSharp.text.Font.BOLD, iTextSharp.text.BaseColor.Black));
            title.Alignment = Element.ALIGN_CENTER;
            objPdfPCell = new PdfPCell(title);
            objPdfPCell.HorizontalAlignment = PdfPCell.ALIGN_CENTER;
            objPdfPCell.VerticalAlignment = PdfPCell.ALIGN_MIDDLE;
            tblRecDtl.AddCell(objPdfPCell);

            title = new Paragraph("Qty", new iTextSharp.text.Font(iTextSharp.text.Font.HELVETICA, 10, iTextSharp.text.Font.BOLD, iTextSharp.text.BaseColor.Black));
            title.Alignment = Element.ALIGN_CENTER;
            objPdfPCell = new PdfPCell(title);
            objPdfPCell.HorizontalAlignment = PdfPCell.ALIGN_CENTER;
            objPdfPCell.VerticalAlignment = PdfPCell.ALIGN_MIDDLE;
            tblRecDtl.AddCell(objPdfPCell);

            return tblRecDtl;
        }

        /// <summary>
        /// Renders a delivery order listing only the order lines whose DONumber equals doNumber,
        /// with quantities and no prices or totals. The download and response handling match the
        /// invoice, with DO.pdf as the file name.
        /// </summary>
        public static void GenerateDOPDF(Guid ordersID, string doNumber, bool isDownload, System.Web.HttpResponse response)
        {
            Orders orders = OrdersBL.GetItem(ordersID, Guid.Empty, string.Empty, DateTime.MinValue, DateTime.MinValue);
            // The filter replaces the detail list on the loaded order object, so the numbering,
            // paging and rows below count only matching lines. The string comparison is ordinal
            // and case-sensitive.
            orders.OrdersDetailsList = (orders.OrdersDetailsList.Where(od => od.DONumber == doNumber)).ToList();
            // The DO number and DO date in the info block are read from this first matching
            // detail. At least one detail must therefore match doNumber, or reading DONumber fails.
            OrdersDetails orderdetails = orders.OrdersDetailsList.FirstOrDefault();

            // As in the invoice, ms outlives its using block so its bytes can be written to the
            // response after Close.
            MemoryStream ms;
            using (ms = new MemoryStream()) //Creating an instance of memory stream for holding our memory data.
            {
                //Creating an instance of Document class of iTextsharp.text
                //The paper size is supplied when creating the Document object
                Document doc = new Document(PageSize.A4);

                //Creating an instance of PdfWriter class of iTextsharp.text.pdf
                //The instance creation is very essential as in the absence of 
                //this the memory stream will remain hold but will not be written with our pdf data.
                //PdfWriter takes the document object and memorystream instance as paramter. 
                PdfWriter.GetInstance(doc, ms);

                //The following statement is required to pen the PDF document.
                //Before this statemenet is called , the document is initializaed but not ready till then 
                doc.Open();

                //Create new page
                doc.NewPage();

                PdfPCell objPdfPCell = null;
                PdfPTable tblRecDtl;
                float[] widths;

                // Page one starts with the letterhead; later pages add it again after NewPage.
                doc.Add(AddHeader());

                tblRecDtl = new PdfPTable(1);
                tblRecDtl.TotalWidth = 500;

                // Same title and GST block as the invoice, with the title changed.
                Paragraph title = new Paragraph("\n\nDELIVERY ORDER\n", new iTextSharp.text.Font(iTextSharp.text.Font.HELVETICA, 12, iTextSharp.text.Font.BOLD, iTextSharp.text.BaseColor.Black));
                title.Alignment = Element.ALIGN_CENTER;
                objPdfPCell = new PdfPCell(title);
                objPdfPCell.Border = 0;
                objPdfPCell.HorizontalAlignment = PdfPCell.ALIGN_CENTER;
                objPdfPCell.VerticalAlignment = PdfPCell.ALIGN_TOP;
                tblRecDtl.AddCell(objPdfPCell);

                title = new Paragraph("GST No. 12345678X\n\n", new iTextSharp.text.Font(iTextSharp.text.Font.HELVETICA, 10, iTextSharp.text.Font.BOLD, iTextSharp.text.BaseColor.Black));
                title.Alignment = Element.ALIGN_JUSTIFIED;
                objPdfPCell = new PdfPCell(title);
                objPdfPCell.Border = 0;
                objPdfPCell.HorizontalAlignment = PdfPCell.ALIGN_CENTER;
                objPdfPCell.VerticalAlignment = PdfPCell.ALIGN_TOP;
                tblRecDtl.AddCell(objPdfPCell);

                doc.Add(tblRecDtl);

                tblRecDtl = new PdfPTable(3);
                tblRecDtl.TotalWidth = 500;

                string data = string.Format("\n{0} {1}\n{2}{3}\n{4}\n{5}\n{6} - {7}\n{8}", orders.FirstName, orders.LastName, orders.BillingAddress1, (string.IsNullOrEmpty(orders.BillingAddress2) ? string.Empty : "\n" + orders.BillingAddress2), orders.BillingCity, orders.BillingState, orders.BillingCountry, orders.BillingPostalCode, "Mobile: " + orders.BillingMobile);
                Phrase phrase = new Phrase();
                // The headings here are 10pt bold, while the invoice uses 12pt for the same
                // headings.
                phrase.Add(new iTextSharp.text.Chunk("BILL TO", iTextSharp.text.FontFactory.GetFont("Helvetica", 10, iTextSharp.text.Font.BOLD, iTextSharp.text.BaseColor.Black)));
                phrase.Add(new iTextSharp.text.Chunk(data, iTextSharp.text.FontFactory.GetFont("Helvetica", 10, iTextSharp.text.Font.NORMAL, iTextSharp.text.BaseColor.Black)));
                objPdfPCell = new PdfPCell(phrase);
                objPdfPCell.SetLeading(1f, 1.5f);
                objPdfPCell.HorizontalAlignment = PdfPCell.ALIGN_LEFT;
                objPdfPCell.VerticalAlignment = PdfPCell.ALIGN_TOP;
                tblRecDtl.AddCell(objPdfPCell);

                data = string.Format("\n{0} {1}\n{2}{3}\n{4}\n{5}\n{6} - {7}\n{8}", orders.FirstName, orders.LastName, orders.ShippingAddress1, (string.IsNullOrEmpty(orders.ShippingAddress2) ? string.Empty : "\n" + orders.ShippingAddress2), orders.ShippingCity, orders.ShippingState, orders.ShippingCountry, orders.ShippingPostalCode, "Mobile: " + orders.ShippingMobile);
                phrase = new Phrase();
                phrase.Add(new iTextSharp.text.Chunk("DELIVER TO", iTextSharp.text.FontFactory.GetFont("Helvetica", 10, iTextSharp.text.Font.BOLD, iTextSharp.text.BaseColor.Black)));
                phrase.Add(new iTextSharp.text.Chunk(data, iTextSharp.text.FontFactory.GetFont("Helvetica", 10, iTextSharp.text.Font.NORMAL, iTextSharp.text.BaseColor.Black)));
                objPdfPCell = new PdfPCell(phrase);
                objPdfPCell.SetLeading(1f, 1.5f);
                objPdfPCell.HorizontalAlignment = PdfPCell.ALIGN_LEFT;
                objPdfPCell.VerticalAlignment = PdfPCell.ALIGN_TOP;
                tblRecDtl.AddCell(objPdfPCell);

                // Invoice number, order date and payment method come from the order. DO No and DO
                // Date come from the first matching detail.
                data = string.Format("INVOICE NO: {0}\n{1}\n{2}\n{3}\n{4}\n", orders.InvoiceNo, "Order Date: " + orders.CreatedDate.ToString("dd/MM/yyyy"), "Payment Method: " + orders.PaymentMethod, "DO No: " + orderdetails.DONumber, "DO Date: " + orderdetails.DODate.ToString("dd/MM/yyyy"));
                phrase = new Phrase();
                phrase.Add(new iTextSharp.text.Chunk(data, iTextSharp.text.FontFactory.GetFont("Helvetica", 10, iTextSharp.text.Font.NORMAL, iTextSharp.text.BaseColor.Black)));
                objPdfPCell = new PdfPCell(phrase);
                objPdfPCell.SetLeading(1f, 1.5f);
                objPdfPCell.HorizontalAlignment = PdfPCell.ALIGN_LEFT;
                objPdfPCell.VerticalAlignment = PdfPCell.ALIGN_TOP;
                tblRecDtl.AddCell(objPdfPCell);

                doc.Add(tblRecDtl);

                // Both limits are 20. When all lines fit one pass (rowsPages is 0) there are fewer
                // than 20, which is always at or below pageSizeRowCntFirstPage, so emptyPage ends
                // up true.
                int pageSizeRowCnt = 20;
                int pageSizeRowCntFirstPage = 20;
                bool lastPage = false;
                bool emptyPage = false;
                int rowCount = orders.OrdersDetailsList.Count;
                // With 45 matching lines rowsPages is 2, giving passes of 20, 20 and 5 lines. With
                // exactly 40 it is also 2, and the third pass has no lines.
                int rowsPages = rowCount / pageSizeRowCnt;

                // Same paging loop as the invoice, with 20 rows per page and the three-column
                // layout.
                for (int rowPages = 0; rowPages <= rowsPages; rowPages++)
                {
                    lastPage = (rowPages == rowsPages ? true : false);

                    if (lastPage)
                    {
                        if ((rowCount - (rowPages * pageSizeRowCnt)) <= pageSizeRowCntFirstPage)
                        {
                            emptyPage = true;
                        }
                        else
                        {
                            emptyPage = false;
                        }
                    }

                    // Every pass after the first starts a new page with the letterhead. If no
                    // lines are left for that pass, emptyPage is cleared.
                    if (rowPages > 0)
                    {
                        doc.NewPage();
                        doc.Add(AddHeader());

                        if (!((rowCount - (rowPages * pageSizeRowCnt)) > 0))
                        {
                            emptyPage = false;
                        }
                    }

                    // Spacer and headings are added only when this pass still has lines to print.
                    if ((rowCount - (rowPages * pageSizeRowCnt)) > 0)
                    {
                        tblRecDtl = new PdfPTable(1);
                        tblRecDtl.TotalWidth = 500;

                        title = new Paragraph("\n\n  ", new iTextSharp.text.Font(iTextSharp.text.Font.HELVETICA, 10, iTextSharp.text.Font.BOLD, iTextSharp.text.BaseColor.Black));
                        title.Alignment = Element.ALIGN_CENTER;
                        objPdfPCell = new PdfPCell(title);
                        objPdfPCell.Border = 0;
                        objPdfPCell.HorizontalAlignment = PdfPCell.ALIGN_CENTER;
                        objPdfPCell.VerticalAlignment = PdfPCell.ALIGN_TOP;
                        tblRecDtl.AddCell(objPdfPCell);

                        doc.Add(tblRecDtl);

                        doc.Add(ItemDODetailHeaders());
                    }

                    // This loop prints up to 20 lines and breaks at the end of the filtered list.
                    // rowIndex + 1 keeps the serial numbers continuous across pages.
                    for (int rowPageSize = 0; rowPageSize < pageSizeRowCnt; rowPageSize++)
                    {
                        int rowIndex = rowPages * pageSizeRowCnt + rowPageSize;

                        if (!(rowIndex < orders.OrdersDetailsList.Count))
                            break;

                        // Widths 50/400/50 match ItemDODetailHeaders, so the columns line up under
                        // the headings.
                        tblRecDtl = new PdfPTable(3);
                        tblRecDtl.TotalWidth = 500;
                        widths = new float[] { 50, 400, 50 };
                        tblRecDtl.SetWidths(widths);

                        title = new Paragraph((rowIndex + 1).ToString(), new iTextSharp.text.Font(iTextSharp.text.Font.HELVETICA, 10, iTextSharp.text.Font.NORMAL, iTextSharp.text.BaseColor.Black));
                        title.Alignment = Element.ALIGN_CENTER;
                        objPdfPCell = new PdfPCell(title);
                        objPdfPCell.HorizontalAlignment = PdfPCell.ALIGN_CENTER;
                        objPdfPCell.VerticalAlignment = PdfPCell.ALIGN_MIDDLE;
                        tblRecDtl.AddCell(objPdfPCell);

                        title = new Paragraph(orders.OrdersDetailsList[rowIndex].ProductName, new iTextSharp.text.Font(iTextSharp.text.Font.HELVETICA, 10, iTextSharp.text.Font.NORMAL, iTextSharp.text.BaseColor.Black));
                        title.Alignment = Element.ALIGN_LEFT;
                        objPdfPCell = new PdfPCell(title);
                        objPdfPCell.HorizontalAlignment = PdfPCell.ALIGN_LEFT;
                        objPdfPCell.VerticalAlignment = PdfPCell.ALIGN_MIDDLE;
                        tblRecDtl.AddCell(objPdfPCell);

                        title = new Paragraph(orders.OrdersDetailsList[rowIndex].Quantity.ToString(), new iTextSharp.text.Font(iTextSharp.text.Font.HELVETICA, 10, iTextSharp.text.Font.NORMAL, iTextSharp.text.BaseColor.Black));
                        title.Alignment = Element.ALIGN_CENTER;
                        objPdfPCell = new PdfPCell(title);
                        objPdfPCell.HorizontalAlignment = PdfPCell.ALIGN_CENTER;
                        objPdfPCell.VerticalAlignment = PdfPCell.ALIGN_MIDDLE;
                        tblRecDtl.AddCell(objPdfPCell);

                        doc.Add(tblRecDtl);
                    }
                }

                // The acknowledgement table is built before the page decision below and is added
                // at the end of the method.
                tblRecDtl = new PdfPTable(1);
                tblRecDtl.TotalWidth = 500;

                title = new Paragraph("\n\nAcknowledge By Customer:\n\n\n\n\n\n\n\n_______________________________\nSignature / Stamp\nDate:", new iTextSharp.text.Font(iTextSharp.text.Font.HELVETICA, 10, iTextSharp.text.Font.BOLD, iTextSharp.text.BaseColor.Black));
                title.Alignment = Element.ALIGN_RIGHT;
                objPdfPCell = new PdfPCell(title);
                objPdfPCell.SetLeading(1f, 1.5f);
                objPdfPCell.Border = 0;
                objPdfPCell.HorizontalAlignment = PdfPCell.ALIGN_RIGHT;
                objPdfPCell.VerticalAlignment = PdfPCell.ALIGN_TOP;
                tblRecDtl.AddCell(objPdfPCell);

                title = new Paragraph("This is a computer generated document and requires no signature.\n\n", new iTextSharp.text.Font(iTextSharp.text.Font.HELVETICA, 10, iTextSharp.text.Font.NORMAL, iTextSharp.text.BaseColor.Black));
                title.Alignment = Element.ALIGN_LEFT;
                objPdfPCell = new PdfPCell(title);
                objPdfPCell.Border = 0;
                objPdfPCell.HorizontalAlignment = PdfPCell.ALIGN_LEFT;
                objPdfPCell.VerticalAlignment = PdfPCell.ALIGN_TOP;
                tblRecDtl.AddCell(objPdfPCell);

                // With 12 matching lines, rowsPages is 0 and 12 ≤ 20 sets emptyPage, so this block
                // does not run. With 20 or more lines rowsPages is not 0, so it does not run
                // either.
                if (!emptyPage && rowsPages == 0)
                {
                    doc.NewPage();
                    doc.Add(AddHeader());

                    // This block assigns the spacer table to tblRecDtl.
                    tblRecDtl = new PdfPTable(1);
                    tblRecDtl.TotalWidth = 500;

                    title = new Paragraph("\n  ", new iTextSharp.text.Font(iTextSharp.text.Font.HELVETICA, 10, iTextSharp.text.Font.BOLD, iTextSharp.text.BaseColor.Black));
                    title.Alignment = Element.ALIGN_CENTER;
                    objPdfPCell = new PdfPCell(title);
                    objPdfPCell.Border = 0;
                    objPdfPCell.HorizontalAlignment = PdfPCell.ALIGN_CENTER;
                    objPdfPCell.VerticalAlignment = PdfPCell.ALIGN_TOP;
                    tblRecDtl.AddCell(objPdfPCell);

                    doc.Add(tblRecDtl);
                }

                // This adds whatever tblRecDtl refers to at this point: the acknowledgement table
                // built above, or the spacer if the block before ran.
                doc.Add(tblRecDtl);

                // Close completes the PDF in ms before the bytes are read below.
                doc.Close();
            }

            //Write the PDF document to the web browser.            
            if (isDownload)
            {
                response.ClearContent();
                response.ClearHeaders();
                response.ContentType = "application/pdf";
                // The same response handling as the invoice, with DO.pdf as the attachment name.
                response.AddHeader("content-disposition", "attachment; filename=DO.pdf");
                response.BinaryWrite(ms.ToArray());
            }
            else
            {
                response.ClearContent();
                response.ClearHeaders();
                response.ContentType = "application/pdf";

                response.BinaryWrite(ms.ToArray());
            }
            // Flush sends the PDF, and End stops further processing of the request.
            response.Flush();
            response.Clear();
            response.End();
        }
        /// <summary>
        /// Renders a quotation with a product picture, dimensions and description for each line,
        /// followed by totals and the preparer's name. The download and response handling match the
        /// invoice, with Quotation.pdf as the file name.
        /// </summary>
        public static void GenerateQuotationsPDF(Guid quotationsID, bool isDownload, System.Web.HttpResponse response)
        {
            // Only quotationsID is a real criterion here. The returned quotation and its
            // QuotationsDetailsList are used without checks, so both must be present.
            Quotations quotation = QuotationsBL.GetItem(quotationsID, string.Empty, DateTime.MinValue, DateTime.MinValue);
            // The preparer is looked up by AdminUserAccountID. If no user is found, the name is
            // left blank.
            UserAccount user = UserAccountBL.GetItem(quotation.AdminUserAccountID, string.Empty, string.Empty, string.Empty, DateTime.MinValue, DateTime.MinValue);

            MemoryStream ms;
            using (ms = new MemoryStream()) //Creating an instance of memory stream for holding our memory data.
            {
                //Creating an instance of Document class of iTextsharp.text
                //The paper size is supplied when creating the Document object
                Document doc = new Document(PageSize.A4);

                //Creating an instance of PdfWriter class of iTextsharp.text.pdf
                //The instance creation is very essential as in the absence of 
                //this the memory stream will remain hold but will not be written with our pdf data.
                //PdfWriter takes the document object and memorystream instance as paramter. 
                PdfWriter.GetInstance(doc, ms);

                //The following statement is required to pen the PDF document.
                //Before this statemenet is called , the document is initializaed but not ready till then 
                doc.Open();

                //Create new page
                doc.NewPage();

                PdfPCell objPdfPCell = null;
                PdfPTable tblRecDtl;
                float[] widths;
                // One Image variable is reassigned for each item row from that row's product file.
                Image productImage;
                doc.Add(AddHeader());

                tblRecDtl = new PdfPTable(1);
                tblRecDtl.TotalWidth = 500;

                // The quotation date uses the same "dd/MM/yyyy" format as the other documents,
                // with the culture's date separator.
                Paragraph title = new Paragraph("\n\n\nDate :" + quotation.CreatedDate.ToString("dd/MM/yyyy") + "\n", new iTextSharp.text.Font(iTextSharp.text.Font.HELVETICA, 9, iTextSharp.text.Font.BOLD, iTextSharp.text.BaseColor.Black));
                title.Alignment = Element.ALIGN_LEFT;
                objPdfPCell = new PdfPCell(title);
                objPdfPCell.Border = 0;
                objPdfPCell.HorizontalAlignment = PdfPCell.ALIGN_LEFT;
                objPdfPCell.VerticalAlignment = PdfPCell.ALIGN_TOP;
                tblRecDtl.AddCell(objPdfPCell);

                // Same address layout as the invoice, taken from the quotation's billing fields.
                // It has no heading and uses an 8pt font.
                string data = string.Format("\n{0} {1}\n{2}{3}\n{4}\n{5}\n{6} - {7}\n{8}", quotation.FirstName, quotation.LastName, quotation.BillingAddress1, (string.IsNullOrEmpty(quotation.BillingAddress2) ? string.Empty : "\n" + quotation.BillingAddress2), quotation.BillingCity, quotation.BillingState, quotation.BillingCountry, quotation.BillingPostalCode, "Mobile: " + quotation.BillingMobile);

                title = new Paragraph(data, new iTextSharp.text.Font(iTextSharp.text.Font.HELVETICA, 8, iTextSharp.text.Font.NORMAL, iTextSharp.text.BaseColor.Black));
                title.Alignment = Element.ALIGN_LEFT;
                objPdfPCell = new PdfPCell(title);
                objPdfPCell.SetLeading(1f, 1.5f);
                objPdfPCell.Border = 0;
                objPdfPCell.HorizontalAlignment = PdfPCell.ALIGN_LEFT;
                objPdfPCell.VerticalAlignment = PdfPCell.ALIGN_TOP;
                tblRecDtl.AddCell(objPdfPCell);

                doc.Add(tblRecDtl);

                // Two items per page. Each row holds an image up to 80 points tall plus two text
                // blocks, so rows here are much taller than on the invoice.
                int pageSizeRowCnt = 2;
                int pageSizeRowCntFirstPage = 2;
                bool lastPage = false;
                bool emptyPage = false;
                int rowCount = quotation.QuotationsDetailsList.Count;
                // With 4 items rowsPages is 2. Passes 0 and 1 print two items each, and pass 2
                // starts a page holding only the letterhead, where the totals then go. With 3
                // items pass 1 prints the third item on a second page.
                int rowsPages = rowCount / pageSizeRowCnt;

                for (int rowPages = 0; rowPages <= rowsPages; rowPages++)
                {
                    lastPage = (rowPages == rowsPages ? true : false);

                    if (lastPage)
                    {
                        if ((rowCount - (rowPages * pageSizeRowCnt)) <= pageSizeRowCntFirstPage)
                        {
                            emptyPage = true;
                        }
                        else
                        {
                            emptyPage = false;
                        }
                    }

                    // Every pass after the first forces a new page and repeats the letterhead.
                    if (rowPages > 0)
                    {
                        doc.NewPage();
                        doc.Add(AddHeader());

                        if (!((rowCount - (rowPages * pageSizeRowCnt)) > 0))
                        {
                            emptyPage = false;
                        }
                    }

                    // Headings are repeated on each page that still has items, so every page's
                    // rows carry their own column titles.
                    if ((rowCount - (rowPages * pageSizeRowCnt)) > 0)
                    {
                        tblRecDtl = new PdfPTable(1);
                        tblRecDtl.TotalWidth = 500;

                        title = new Paragraph("\n\n  ", new iTextSharp.text.Font(iTextSharp.text.Font.HELVETICA, 10, iTextSharp.text.Font.BOLD, iTextSharp.text.BaseColor.Black));
                        title.Alignment = Element.ALIGN_CENTER;
                        objPdfPCell = new PdfPCell(title);
                        objPdfPCell.Border = 0;
                        objPdfPCell.HorizontalAlignment = PdfPCell.ALIGN_CENTER;
                        objPdfPCell.VerticalAlignment = PdfPCell.ALIGN_TOP;
                        tblRecDtl.AddCell(objPdfPCell);

                        doc.Add(tblRecDtl);

                        doc.Add(ItemDetailHeaders());
                    }

                    // Up to two items per pass. The break below ends the pass at the end of the
                    // list.
                    for (int rowPageSize = 0; rowPageSize < pageSizeRowCnt; rowPageSize++)
                    {
                        int rowIndex = rowPages * pageSizeRowCnt + rowPageSize;

                        if (!(rowIndex < quotation.QuotationsDetailsList.Count))
                            break;

                        // The product is looked up for each row by ProductID, so each item costs
                        // one extra business-layer call. The result is used without a null check,
                        // so every ProductID must resolve to a product.
                        Products product = ProductsBL.GetItem(quotation.QuotationsDetailsList[rowIndex].ProductID, string.Empty);

                        tblRecDtl = new PdfPTable(5);
                        tblRecDtl.TotalWidth = 500;
                        widths = new float[] { 50, 250, 50, 75, 75 };
                        tblRecDtl.SetWidths(widths);

                        title = new Paragraph((rowIndex + 1).ToString(), new iTextSharp.text.Font(iTextSharp.text.Font.HELVETICA, 10, iTextSharp.text.Font.NORMAL, iTextSharp.text.BaseColor.Black));
                        title.Alignment = Element.ALIGN_CENTER;
                        objPdfPCell = new PdfPCell(title);
                        objPdfPCell.HorizontalAlignment = PdfPCell.ALIGN_CENTER;
                        objPdfPCell.VerticalAlignment = PdfPCell.ALIGN_TOP;
                        tblRecDtl.AddCell(objPdfPCell);

                       
                        // A one-column table nested in the description column stacks the name and
                        // dimensions, the description and remarks, and the image. Its width of 250
                        // matches that column.
                        PdfPTable tblRecordDtl = new PdfPTable(1);
                        tblRecordDtl.TotalWidth = 250;
                        PdfPCell objPdfCell = null;

                        // Each dimension uses the "0.00 cm" format, where " cm" is copied as
                        // literal text, so 45.5 prints as "45.50 cm". The order is height X depth
                        // X width.
                        data = string.Format("{0}\n{1}", quotation.QuotationsDetailsList[rowIndex].ProductName, product.ProductHeight.ToString("0.00 cm") + " X " + product.ProductDepth.ToString("0.00 cm") + " X " + product.ProductWidth.ToString("0.00 cm"));
                        title = new Paragraph(data, new iTextSharp.text.Font(iTextSharp.text.Font.HELVETICA, 8, iTextSharp.text.Font.NORMAL, iTextSharp.text.BaseColor.Black));
                        title.Alignment = Element.ALIGN_LEFT;
                        objPdfCell = new PdfPCell(title);
                        objPdfCell.Border = 0;
                        objPdfCell.HorizontalAlignment = PdfPCell.ALIGN_LEFT;
                        objPdfCell.VerticalAlignment = PdfPCell.ALIGN_TOP;
                        tblRecordDtl.AddCell(objPdfCell);


                        // The product's quote description comes first, then the line's own Remarks
                        // on the next line.
                        string data2 = string.Format("{0}\n{1}", product.ProductDescriptionsForQuote, quotation.QuotationsDetailsList[rowIndex].Remarks);
                        title = new Paragraph(data2, new iTextSharp.text.Font(iTextSharp.text.Font.HELVETICA, 8, iTextSharp.text.Font.NORMAL, iTextSharp.text.BaseColor.Black));
                        title.Alignment = Element.ALIGN_LEFT;
                        objPdfCell = new PdfPCell(title);
                        objPdfCell.Border = 0;
                        objPdfCell.HorizontalAlignment = PdfPCell.ALIGN_LEFT;
                        objPdfCell.VerticalAlignment = PdfPCell.ALIGN_TOP;
                        tblRecordDtl.AddCell(objPdfCell);

                        // Image1 is trimmed before use. If nothing is left after trimming, the
                        // placeholder No-Image1.png in the same folder is loaded instead. The file
                        // is found through HttpContext.Current like the logo.
                        productImage = iTextSharp.text.Image.GetInstance(HttpContext.Current.Server.MapPath("~/Images/ProductsImages/" + (product.Image1.Trim().Length > 0 ? product.Image1.Trim() : "No-Image1.png")));

                        productImage.Alignment = Element.ALIGN_CENTER;
                        productImage.ScaleToFit(80f, 80f);
                        objPdfCell = new PdfPCell(productImage);
                        // Padding of 5 keeps the picture clear of the text above it inside the
                        // nested table.
                        objPdfCell.Padding = 5;
                        objPdfCell.Border = 0;
                        objPdfCell.HorizontalAlignment = PdfPCell.ALIGN_LEFT;
                        objPdfCell.VerticalAlignment = PdfPCell.ALIGN_TOP;
                        tblRecordDtl.AddCell(objPdfCell);
                        // Wrapping the nested table in a cell places it as the second column of
                        // the item row.
                        objPdfPCell = new PdfPCell(tblRecordDtl);
                        objPdfPCell.HorizontalAlignment = PdfPCell.ALIGN_LEFT;
                        objPdfPCell.VerticalAlignment = PdfPCell.ALIGN_TOP;
                        tblRecDtl.AddCell(objPdfPCell);
                       
                        title = new Paragraph(quotation.QuotationsDetailsList[rowIndex].Quantity.ToString(), new iTextSharp.text.Font(iTextSharp.text.Font.HELVETICA, 10, iTextSharp.text.Font.NORMAL, iTextSharp.text.BaseColor.Black));
                        title.Alignment = Element.ALIGN_CENTER;
                        objPdfPCell = new PdfPCell(title);
                        objPdfPCell.HorizontalAlignment = PdfPCell.ALIGN_CENTER;
                        objPdfPCell.VerticalAlignment = PdfPCell.ALIGN_TOP;
                        tblRecDtl.AddCell(objPdfPCell);

                        title = new Paragraph(quotation.QuotationsDetailsList[rowIndex].OrderPrice.ToString("0.00"), new iTextSharp.text.Font(iTextSharp.text.Font.HELVETICA, 10, iTextSharp.text.Font.NORMAL, iTextSharp.text.BaseColor.Black));
                        title.Alignment = Element.ALIGN_CENTER;
                        objPdfPCell = new PdfPCell(title);
                        objPdfPCell.HorizontalAlignment = PdfPCell.ALIGN_CENTER;
                        objPdfPCell.VerticalAlignment = PdfPCell.ALIGN_TOP;
                        tblRecDtl.AddCell(objPdfPCell);

                        // The line Amount is printed as stored, right-aligned under the Amount
                        // heading.
                        title = new Paragraph(quotation.QuotationsDetailsList[rowIndex].Amount.ToString("0.00"), new iTextSharp.text.Font(iTextSharp.text.Font.HELVETICA, 10, iTextSharp.text.Font.NORMAL, iTextSharp.text.BaseColor.Black));
                        title.Alignment = Element.ALIGN_RIGHT;
                        objPdfPCell = new PdfPCell(title);
                        objPdfPCell.HorizontalAlignment = PdfPCell.ALIGN_RIGHT;
                        objPdfPCell.VerticalAlignment = PdfPCell.ALIGN_TOP;
                        tblRecDtl.AddCell(objPdfPCell);

                        doc.Add(tblRecDtl);
                    }
                }

                // Same 350/75/75 totals layout as the invoice, so the values sit under the Amount
                // column.
                tblRecDtl = new PdfPTable(3);
                tblRecDtl.TotalWidth = 500;
                widths = new float[] { 350, 75, 75 };
                tblRecDtl.SetWidths(widths);

                // Six labels, with no payment or amount-payable lines. The trailing blank line
                // matches the extra line break in the currency cell.
                title = new Paragraph("Sub Total:\nDiscount:\nShipping\nTotal Before GST:\nGST\nGrand Total:\n\n", new iTextSharp.text.Font(iTextSharp.text.Font.HELVETICA, 10, iTextSharp.text.Font.NORMAL, iTextSharp.text.BaseColor.Black));
                title.Alignment = Element.ALIGN_RIGHT;
                objPdfPCell = new PdfPCell(title);
                objPdfPCell.SetLeading(1f, 1.5f);
                objPdfPCell.HorizontalAlignment = PdfPCell.ALIGN_RIGHT;
                objPdfPCell.VerticalAlignment = PdfPCell.ALIGN_TOP;
                tblRecDtl.AddCell(objPdfPCell);

                title = new Paragraph("SGD\nSGD\nSGD\nSGD\nSGD\nSGD\n\n", new iTextSharp.text.Font(iTextSharp.text.Font.HELVETICA, 10, iTextSharp.text.Font.NORMAL, iTextSharp.text.BaseColor.Black));
                title.Alignment = Element.ALIGN_RIGHT;
                objPdfPCell = new PdfPCell(title);
                objPdfPCell.SetLeading(1f, 1.5f);
                objPdfPCell.HorizontalAlignment = PdfPCell.ALIGN_RIGHT;
                objPdfPCell.VerticalAlignment = PdfPCell.ALIGN_TOP;
                tblRecDtl.AddCell(objPdfPCell);

                // The six values must stay in the same order and count as the labels, or the rows
                // will no longer line up.
                string data1 = string.Format("{0}\n{1}\n{2}\n{3}\n{4}\n{5}\n", quotation.SubTotal.ToString("0.00"), quotation.Discount.ToString("0.00"), quotation.Shipping.ToString("0.00"), quotation.TotalBeforeGST.ToString("0.00"), quotation.GST.ToString("0.00"), quotation.Total.ToString("0.00"));
                title = new Paragraph(data1, new iTextSharp.text.Font(iTextSharp.text.Font.HELVETICA, 10, iTextSharp.text.Font.BOLD, iTextSharp.text.BaseColor.Black));
                title.Alignment = Element.ALIGN_RIGHT;
                objPdfPCell = new PdfPCell(title);
                objPdfPCell.SetLeading(1f, 1.5f);
                objPdfPCell.HorizontalAlignment = PdfPCell.ALIGN_RIGHT;
                objPdfPCell.VerticalAlignment = PdfPCell.ALIGN_TOP;
                tblRecDtl.AddCell(objPdfPCell);

                doc.Add(tblRecDtl);

                tblRecDtl = new PdfPTable(1);
                tblRecDtl.TotalWidth = 500;

                // The preparer's first and last name are joined with a space.
                title = new Paragraph("\n\nQuotation Prepared By: " + (user != null ? user.FirstName + " " + user.LastName : string.Empty) + "\n", new iTextSharp.text.Font(iTextSharp.text.Font.HELVETICA, 10, iTextSharp.text.Font.NORMAL, iTextSharp.text.BaseColor.Black));
                title.Alignment = Element.ALIGN_LEFT;
                objPdfPCell = new PdfPCell(title);
                objPdfPCell.Border = 0;
                objPdfPCell.HorizontalAlignment = PdfPCell.ALIGN_LEFT;
                objPdfPCell.VerticalAlignment = PdfPCell.ALIGN_TOP;
                tblRecDtl.AddCell(objPdfPCell);

                doc.Add(tblRecDtl);

                tblRecDtl = new PdfPTable(1);
                tblRecDtl.TotalWidth = 500;

                // The leading line breaks separate this notice from the preparer line above.
                title = new Paragraph("\n\nThis is a computer generated document and requires no signature.\n\n", new iTextSharp.text.Font(iTextSharp.text.Font.HELVETICA, 10, iTextSharp.text.Font.NORMAL, iTextSharp.text.BaseColor.Black));
                title.Alignment = Element.ALIGN_LEFT;
                objPdfPCell = new PdfPCell(title);
                objPdfPCell.Border = 0;
                objPdfPCell.HorizontalAlignment = PdfPCell.ALIGN_LEFT;
                objPdfPCell.VerticalAlignment = PdfPCell.ALIGN_TOP;
                tblRecDtl.AddCell(objPdfPCell);

                doc.Add(tblRecDtl);

                // Close finishes the PDF in ms so the full file can be read after the using block.
                doc.Close();
            }

            //Write the PDF document to the web browser.            
            if (isDownload)
            {
                response.ClearContent();
                response.ClearHeaders();
                response.ContentType = "application/pdf";
                // The attachment header with the fixed file name Quotation.pdf is sent only when
                // isDownload is true.
                response.AddHeader("content-disposition", "attachment; filename=Quotation.pdf");
                response.BinaryWrite(ms.ToArray());
            }
            else
            {
                response.ClearContent();
                response.ClearHeaders();
                response.ContentType = "application/pdf";

                response.BinaryWrite(ms.ToArray());
            }
            // Flush sends the buffered PDF, and End then stops the request, as in the other two
            // generators.
            response.Flush();
            response.Clear();
            response.End();
        }

    }


}
