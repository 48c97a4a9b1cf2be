/*
 * Tests the sales pages of the admin site end to end. Newsletters are sent to MailListener and
 * counted by their unique subject. Invoices, delivery orders and quotations are fetched as PDFs,
 * and their text is checked through PdfText. Data is set up through the DAL and BAL classes, the
 * site is driven with WebAdminTests.SignIn and PostRowCommand, and the results are read back from
 * the database.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using MINOLIA.PrideRa.BAL;
using MINOLIA.PrideRa.DAL;
using MINOLIA.PrideRa.Entities;
using Xunit;

namespace MINOLIA.PrideRa.Tests
{
    /// <summary>
    /// Newsletters, invoices, quotations and delivery orders on the admin web site.
    /// </summary>
    public class WebSalesTests
    {
        /// <summary>
        /// Saves a User-role account plus a Subscription row for its email. The unique email lets a
        /// test tell its own recipients from those of other tests.
        /// </summary>
        private static UserAccount Customer(bool subscribed)
        {
            UserAccount customer = new UserAccount { UserName = DataLayerTests.Unique(), UPassword = "x", FirstName = "Ann", Email = DataLayerTests.Unique() + "@store.example", UserRoleType = "User" };
            UserAccountDB.Save(customer);
            SubscriptionDB.Save(new Subscription { Email = customer.Email, IsSubscribed = subscribed });
            return customer;
        }

        /// <summary>
        /// The text of the PDF's content streams, inflated.
        /// </summary>
        private static string PdfText(byte[] pdf)
        {
            // Latin-1 maps each byte to one char and back, so the stream bytes survive the string
            // and regex round trip unchanged.
            string raw = Encoding.Latin1.GetString(pdf), text = "";
            // Each stream body is tried as zlib data. A stream that throws InvalidDataException is
            // skipped, so its text never reaches the result.
            foreach (Match stream in Regex.Matches(raw, "stream\r?\n(.*?)endstream", RegexOptions.Singleline))
            {
                try
                {
                    using (ZLibStream zlib = new ZLibStream(new MemoryStream(Encoding.Latin1.GetBytes(stream.Groups[1].Value)), CompressionMode.Decompress))
                    using (StreamReader reader = new StreamReader(zlib, Encoding.Latin1))
                        text += reader.ReadToEnd();
                }
                catch (InvalidDataException)
                {
                }
            }
            return text;
        }

        [Fact]
        public void ANewsletterGoesToAllSubscribersOrToTheTickedOne()
        {
            UserAccount first = Customer(true), second = Customer(true), unsubscribed = Customer(false);
            NewsLetters letter = new NewsLetters { EmailSubject = "News " + DataLayerTests.Unique(), EmailMessage = "<p>Hello</p>" };
            NewsLettersDB.Save(letter);
            // The expected count is taken from the database, because subscribers left by other
            // tests also receive the letter.
            int subscribers = UserAccountBL.GetList().Count(u => u.UserRoleType == "User" && u.IsSubscribed && u.IsActive);

            using (MailListener mail = new MailListener())
            {
                WebSite site = WebAdminTests.SignIn();
                site.Get("Admin/Newsletter/Newsletters.aspx");
                Assert.Contains("SendNewsLetters.aspx?UniqueID=" + letter.UniqueID, site.Html);
                site.Get("Admin/Newsletter/SendNewsLetters.aspx?UniqueID=" + letter.UniqueID);
                // The unsubscribed customer must not appear in the send page's recipient list.
                Assert.DoesNotContain(unsubscribed.Email, site.Html);
                site.Post(new Dictionary<string, string> { { "btnProceed", "Send" } });
                // After sending, the response is expected to lead back to the newsletter list.
                Assert.Contains("/Admin/Newsletter/Newsletters.aspx", site.Html);
                // Filtering by the letter's unique subject leaves out mail sent by other tests.
                List<string> sent = mail.Messages.Where(m => m.Subject == letter.EmailSubject).Select(m => m.To).ToList();
                Assert.Equal(subscribers, sent.Count);
                Assert.Contains(first.Email, sent);
                Assert.Contains(second.Email, sent);
                Assert.DoesNotContain(unsubscribed.Email, sent);

                // Reloading the page makes the next post carry this page's form rather than the
                // response from the first send.
                site.Get("Admin/Newsletter/SendNewsLetters.aspx?UniqueID=" + letter.UniqueID);
                string row = Regex.Matches(site.Html, "<tr.*?</tr>", RegexOptions.Singleline).Cast<Match>().First(m => m.Value.Contains(second.UniqueID.ToString())).Value;
                // The checkbox's name may come before or after its type attribute, so the regex
                // tries both orders and takes the name from whichever group matched.
                string checkbox = Regex.Match(row, "type=\"checkbox\"[^>]*name=\"([^\"]*)\"|name=\"([^\"]*)\"[^>]*type=\"checkbox\"").Groups.Cast<Group>().Skip(1).First(g => g.Success).Value;
                // Sending to the ticked customer alone adds one message, so the total becomes
                // subscribers + 1 and the second customer has received two.
                site.Post(new Dictionary<string, string> { { "SendTo", "radioSelected" }, { checkbox, "on" }, { "btnProceed", "Send" } });
                sent = mail.Messages.Where(m => m.Subject == letter.EmailSubject).Select(m => m.To).ToList();
                Assert.Equal(subscribers + 1, sent.Count);
                Assert.Equal(2, sent.Count(to => to == second.Email));
            }
        }

        [Fact]
        public void TheInvoiceAndTheDeliveryOrderArePdfs()
        {
            Products product = DataLayerTests.NewProduct();
            Orders order = new Orders { OrderNumber = DataLayerTests.Unique(), Total = 10m };
            order.OrdersDetailsList.Add(new OrdersDetails { ProductID = product.UniqueID, ProductName = product.ProductName, Quantity = 2, OrderPrice = 5m, Amount = 10m });
            Assert.True(OrdersBL.Save(order));
            // GenerateInvoice returns the invoice number that the PDF is expected to contain.
            string invoiceNo = OrdersBL.GenerateInvoice(order.UniqueID);

            WebSite site = WebAdminTests.SignIn();
            site.Get("Admin/POS/PrintInvoice.aspx?UniqueID=" + order.UniqueID);
            Assert.Contains("ViewInvoice.aspx?UniqueID=" + order.UniqueID, site.Html);
            // PrintInvoice only refers to ViewInvoice and calls PrintPage; the PDF itself is
            // fetched from ViewInvoice.
            Assert.Contains("PrintPage();", site.Html);
            site.Get("Admin/Sales/ViewInvoice.aspx?UniqueID=" + order.UniqueID);
            Assert.Equal("application/pdf", site.Response.Content.Headers.ContentType.MediaType);
            string text = PdfText(site.Response.Content.ReadAsByteArrayAsync().Result);
            Assert.Contains(invoiceNo, text);
            Assert.Contains(product.ProductName, text);

            site.Get("Admin/Sales/Sales.aspx");
            WebAdminTests.PostRowCommand(site, order.OrderNumber, "Delivery order");
            Assert.Equal("application/pdf", site.Response.Content.Headers.ContentType.MediaType);
            // The delivery order number is read from the order's single line after the first
            // request has produced the PDF.
            string doNumber = OrdersBL.GetItem(order.UniqueID, Guid.Empty, "", DateTime.MinValue, DateTime.MinValue).OrdersDetailsList.Single().DONumber;
            Assert.Contains(doNumber, PdfText(site.Response.Content.ReadAsByteArrayAsync().Result));

            // A delivered order gives its latest delivery order again.
            site.Get("Admin/Sales/Sales.aspx");
            WebAdminTests.PostRowCommand(site, order.OrderNumber, "Delivery order");
            Assert.Contains(doNumber, PdfText(site.Response.Content.ReadAsByteArrayAsync().Result));
        }

        [Fact]
        public void RevisingAQuotationLineRecomputesTheQuotationAndIsAudited()
        {
            Quotations quotation = new Quotations { FirstName = "Ann", SubTotal = 30m, TotalBeforeGST = 30m };
            QuotationsDB.Save(quotation);
            QuotationsDB.GenerateInvoice(quotation.UniqueID);
            QuotationsDetails line = new QuotationsDetails { QuotationsID = quotation.UniqueID, ProductName = "Chair", Quantity = 2, UnitPrice = 10m, OrderPrice = 10m, Amount = 20m };
            QuotationsDetailsDB.Save(line);
            QuotationsDetailsDB.Save(new QuotationsDetails { QuotationsID = quotation.UniqueID, ProductName = "Table", Quantity = 1, UnitPrice = 10m, OrderPrice = 10m, Amount = 10m });

            WebSite site = WebAdminTests.SignIn();
            site.Get("Admin/Sales/Sales.aspx");
            Assert.Contains("QuotationDetails.aspx?UniqueID=" + quotation.UniqueID, site.Html);
            site.Get("Admin/Sales/Quotations/QuotationDetails.aspx?UniqueID=" + quotation.UniqueID);
            // Edit opens the revise dialog, and the following posts go through that page's form.
            WebAdminTests.PostRowCommand(site, "Chair", "Edit");
            Assert.Contains("$('#divReviseItem').modal();", site.Html);
            // A non-numeric price must be rejected with the validation message.
            site.Post(new Dictionary<string, string> { { "txtQuotationPrice", "abc" }, { "btnSave", "Save" } });
            Assert.Contains("Please enter valid Product Price", site.Html);
            // Chair at 2 × 8.50 = 17 plus Table at 10 gives the SubTotal of 27. The GST of 1.89 is
            // 7% of 27, and the Total of 28.89 is their sum.
            site.Post(new Dictionary<string, string> { { "txtQuotationPrice", "8.50" }, { "txtRemarks", "Discounted" }, { "btnSave", "Save" } });
            Assert.Contains("Quotations details has been modified successfully", site.Html);

            Quotations stored = QuotationsBL.GetItem(quotation.UniqueID, "", DateTime.MinValue, DateTime.MinValue);
            Assert.Equal(27m, stored.SubTotal);
            Assert.Equal(1.89m, stored.GST);
            Assert.Equal(28.89m, stored.Total);
            // Exactly one audit entry is expected, and it records the old and new price with two
            // decimals.
            Assert.Equal("Chair price changed from 10.00 to 8.50.", AuditTrailDB.GetList(Guid.Empty, quotation.UniqueID).Single().Remarks);

            // Download quotation answers the post with the PDF itself. The separate
            // ViewPDFQuotation page is then checked for the line's text.
            site.Post(new Dictionary<string, string> { { "btnDownLoadQuotation", "Download quotation" } });
            Assert.Equal("application/pdf", site.Response.Content.Headers.ContentType.MediaType);
            site.Get("Admin/Sales/Quotations/ViewPDFQuotation.aspx?UniqueID=" + quotation.UniqueID);
            Assert.Contains("Chair", PdfText(site.Response.Content.ReadAsByteArrayAsync().Result));
        }
    }
}
