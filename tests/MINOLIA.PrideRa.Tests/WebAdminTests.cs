/*
 * Drives the admin web site through WebSite as a signed-in browser would, then reads the results
 * back through the DAL and BAL classes. SignIn creates a fresh Admin account and posts the login
 * form. PostRowCommand finds a grid row by its text and replays the row link's __doPostBack as a
 * form post. Spreadsheet builds an .xlsx file in memory for the upload test. The tests cover
 * login, the product list with search, export and spreadsheet update, and adding, renaming and
 * deleting a table.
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
    /// The admin web site over HTTP, as a browser uses it.
    /// </summary>
    public class WebAdminTests
    {
        /// <summary>
        /// Returns a WebSite whose cookies carry the admin session. The login page is loaded first
        /// so that Post can send back the page's hidden fields. Each call saves a new account with
        /// a unique name, so tests never share one.
        /// </summary>
        internal static WebSite SignIn()
        {
            UserAccount admin = new UserAccount { UserName = DataLayerTests.Unique(), UPassword = "secret", UserRoleType = "Admin" };
            UserAccountDB.Save(admin);
            WebSite site = new WebSite();
            site.Get("Admin/Default.aspx");
            site.Post(new Dictionary<string, string> { { "txtUserName", admin.UserName }, { "txtPassword", "secret" }, { "btnSignIn", "Sign in" } });
            return site;
        }

        /// <summary>
        /// Clicks the link (Edit, Update, Delete...) of the grid row that shows the text.
        /// </summary>
        internal static void PostRowCommand(WebSite site, string text, string command, Dictionary<string, string> changes = null)
        {
            // Takes the first <tr> that contains the text, so the text should be unique on the
            // page. First throws when no row matches.
            string row = Regex.Matches(site.Html, "<tr.*?</tr>", RegexOptions.Singleline).Cast<Match>().First(m => m.Value.Contains(text)).Value;
            // A link button is rendered as __doPostBack('target','argument') with its quotes
            // HTML-encoded as &#39;, and the two groups capture those arguments. The command must
            // be the link's exact caption before its closing tag. If nothing matches, both groups
            // are empty strings.
            Match link = Regex.Match(row, "__doPostBack\\(&#39;([^&]*)&#39;,&#39;([^&]*)&#39;\\)\">" + command + "<");
            // The caller's field changes are kept and the event fields are added to them, so one
            // post can both fill edit boxes and click the link.
            changes = changes ?? new Dictionary<string, string>();
            changes["__EVENTTARGET"] = link.Groups[1].Value;
            changes["__EVENTARGUMENT"] = link.Groups[2].Value;
            site.Post(changes);
        }

        [Fact]
        public void OnlyTheRightPasswordReachesTheDashboard()
        {
            UserAccount admin = new UserAccount { UserName = DataLayerTests.Unique(), UPassword = "secret", UserRoleType = "Admin" };
            UserAccountDB.Save(admin);
            WebSite site = new WebSite();
            site.Get("Admin/Default.aspx");
            // A wrong password must leave the browser on the login page with the error message
            // shown.
            site.Post(new Dictionary<string, string> { { "txtUserName", admin.UserName }, { "txtPassword", "wrong" }, { "btnSignIn", "Sign in" } });
            Assert.EndsWith("/Admin/Default.aspx", site.Address.AbsolutePath);
            Assert.Contains("Invalid user name or password", site.Html);

            site.Post(new Dictionary<string, string> { { "txtUserName", admin.UserName }, { "txtPassword", "secret" }, { "btnSignIn", "Sign in" } });
            Assert.EndsWith("/Admin/Dashboard.aspx", site.Address.AbsolutePath);
            Assert.Contains("Signed in as " + admin.UserName, site.Html);
        }

        [Fact]
        public void ProductsAreListedSearchedExportedAndUpdatedFromASpreadsheet()
        {
            // Unique names keep the search and the HTML lookups from matching rows left by other
            // runs.
            string name = "Product " + DataLayerTests.Unique(), size = "Size " + DataLayerTests.Unique(), brand = "Brand " + DataLayerTests.Unique(), category = "Category " + DataLayerTests.Unique();
            Guid brandID = Guid.NewGuid(), categoryID = Guid.NewGuid();
            // Brand and category are inserted with raw SQL through BusinessLayerTests.Insert.
            BusinessLayerTests.Insert("INSERT INTO ProductBrand (UniqueID, BrandName, IsActive, CreatedDate) VALUES (@ID, @Name, 1, NOW())", brandID, brand);
            BusinessLayerTests.Insert("INSERT INTO ProductCategory (UniqueID, CategoryName, CreatedDate) VALUES (@ID, @Name, NOW())", categoryID, category);
            ProductMeasurement measurement = new ProductMeasurement { MeasurementName = size };
            ProductMeasurementDB.Save(measurement);
            Products product = new Products { ProductName = name, ProductCategoryID = categoryID, ProductBrandID = brandID, ProductMeasurementID = measurement.UniqueID, UnitPrice = 5m, ActualStock = 10 };
            ProductsBL.Save(product);

            WebSite site = SignIn();
            site.Get("Admin/Masters/Product/Products.aspx");
            site.Post(new Dictionary<string, string> { { "txtSearch", name }, { "btnSearch", "Search" } });
            Assert.Contains(name, site.Html);
            Assert.Contains(category, site.Html);
            Assert.Contains(brand, site.Html);
            Assert.Contains(size, site.Html);

            // An empty search word must produce the validation message.
            site.Post(new Dictionary<string, string> { { "txtSearch", "" }, { "btnSearch", "Search" } });
            Assert.Contains("Please enter the search word", site.Html);

            // Export answers with the grid as an attachment, and the response body still contains
            // the product name.
            site.Post(new Dictionary<string, string> { { "btnExport", "Export to Excel" } });
            Assert.Equal("attachment; filename=ProductsReport.xls", site.Response.Content.Headers.GetValues("Content-Disposition").Single());
            Assert.Contains(name, site.Html);

            // Reloading the page is needed because Post builds its form from the current Html and
            // Address, which now hold the export response.
            site.Get("Admin/Masters/Product/Products.aspx");
            // The header row comes first, then one data row. The product is matched by name, size
            // and brand, and its numbers are written as numeric cells.
            byte[] sheet = Spreadsheet(new object[] { "Product", "Size", "Brand", "Price", "Happy hour price", "Stock", "Reserve", "Low stock" },
                new object[] { name, size, brand, 7.5, 6.5, 42, 3, 5 });
            // The upload only stages the rows. The page opens a confirmation and shows them in
            // gvInventory, with the stock 42 as an input value, before anything is stored.
            site.Post(new Dictionary<string, string> { { "btnUploadInventoryExcel", "Upload" } }, "uplInventoryExcel", sheet, "inventory.xlsx");
            Assert.Contains("OpenConfirmation();", site.Html);
            string reviewed = Regex.Match(site.Html, "id=\"[^\"]*gvInventory\".*?</table>", RegexOptions.Singleline).Value;
            Assert.Contains(name, reviewed);
            Assert.Contains("value=\"42\"", reviewed);

            // Confirm commits the staged row, so only now do the stored price, happy hour price
            // and stock change.
            site.Post(new Dictionary<string, string> { { "btnConfirmUpdate", "Confirm" } });
            Assert.Contains("Inventory updated successfully!", site.Html);
            Products stored = ProductsBL.GetItem(product.UniqueID, string.Empty);
            Assert.Equal(7.5m, stored.UnitPrice);
            Assert.Equal(6.5m, stored.HappyHourPrice);
            Assert.Equal(42, stored.ActualStock);
        }

        [Fact]
        public void ATableIsAddedRenamedAndDeleted()
        {
            string name = "T" + DataLayerTests.Unique(), renamed = "R" + DataLayerTests.Unique(), other = "O" + DataLayerTests.Unique();
            WebSite site = SignIn();
            site.Get("Admin/Settings/TableSettings.aspx");
            // An empty table name must be refused with the validation message.
            site.Post(new Dictionary<string, string> { { "txtTableName", "" }, { "btnSaveTableSetting", "Add table" } });
            Assert.Contains("Please enter a Table Name.", site.Html);

            site.Post(new Dictionary<string, string> { { "txtTableName", name }, { "txtTableCapacity", "4" }, { "btnSaveTableSetting", "Add table" } });
            Assert.Contains("Table saved successfully", site.Html);
            // Single fails unless exactly one table has the unique name.
            Layouts table = LayoutBL.GetList(Guid.Empty).Single(t => t.TableName == name);
            Assert.Equal(4, table.TableCapacity);
            // A second table lets the end of the test check that deleting one table leaves
            // another, saved without IsActive, still active.
            site.Post(new Dictionary<string, string> { { "txtTableName", other }, { "txtTableCapacity", "2" }, { "btnSaveTableSetting", "Add table" } });
            // The till's designer saves each table as a new Layouts, which leaves IsActive unset.
            Layouts kept = LayoutBL.GetList(Guid.Empty).Single(t => t.TableName == other);
            LayoutBL.Save(new Layouts { TableID = kept.TableID, TableName = other, TableCapacity = 2 });
            // The table is placed in the till's designer; an edit in the grid keeps where and what it is.
            LayoutBL.Save(new Layouts { TableID = table.TableID, TableName = name, TableCapacity = 4, IsActive = true, TableType = "Table", TablePosition = "120,45" });

            // Edit switches the row to edit mode and renders txtNameEdit and txtTableCapacityEdit,
            // which the Update post fills in. The row is still found by its old name because the
            // rename is stored only on Update.
            PostRowCommand(site, name, "Edit");
            PostRowCommand(site, name, "Update", new Dictionary<string, string> { { "txtNameEdit", renamed }, { "txtTableCapacityEdit", "6" } });
            Layouts updated = LayoutBL.GetList(Guid.Empty).Single(t => t.TableID == table.TableID);
            Assert.Equal(renamed, updated.TableName);
            Assert.Equal(6, updated.TableCapacity);
            Assert.Equal("120,45", updated.TablePosition);
            Assert.Equal("Table", updated.TableType);

            // Delete only brings up the confirmation; the table is removed once btnDeleteTable is
            // posted.
            PostRowCommand(site, renamed, "Delete");
            Assert.Contains("ConfirmDelete();", site.Html);
            site.Post(new Dictionary<string, string> { { "btnDeleteTable", "Yes" } });
            Assert.Contains("Table removed successfully", site.Html);
            Assert.DoesNotContain(LayoutBL.GetList(Guid.Empty), t => t.TableID == table.TableID);
            Assert.True(LayoutBL.GetList(Guid.Empty).Single(t => t.TableID == kept.TableID).IsActive);
        }

        /// <summary>
        /// A one-sheet .xlsx workbook holding the rows: text as inline strings, numbers as numbers.
        /// </summary>
        internal static byte[] Spreadsheet(params object[][] rows)
        {
            // Cells carry no cell reference, so each cell's column follows its order in the row.
            // Strings are written inline with XML escaping, so no shared-strings part is needed.
            // Other values are formatted with the invariant culture, so 7.5 is written as "7.5"
            // and not "7,5".
            StringBuilder sheet = new StringBuilder("<worksheet xmlns=\"http://schemas.openxmlformats.org/spreadsheetml/2006/main\"><sheetData>");
            foreach (object[] row in rows)
            {
                sheet.Append("<row>");
                foreach (object cell in row)
                    sheet.Append(cell is string ? "<c t=\"inlineStr\"><is><t>" + System.Security.SecurityElement.Escape((string)cell) + "</t></is></c>"
                        : "<c><v>" + Convert.ToString(cell, System.Globalization.CultureInfo.InvariantCulture) + "</v></c>");
                sheet.Append("</row>");
            }
            sheet.Append("</sheetData></worksheet>");
            // Holds the minimal package parts: the content types, the root relationship to the
            // workbook, the workbook listing one sheet, the workbook's relationship to that sheet,
            // and the sheet data.
            Dictionary<string, string> parts = new Dictionary<string, string>
            {
                { "[Content_Types].xml", "<Types xmlns=\"http://schemas.openxmlformats.org/package/2006/content-types\"><Default Extension=\"rels\" ContentType=\"application/vnd.openxmlformats-package.relationships+xml\"/><Default Extension=\"xml\" ContentType=\"application/xml\"/><Override PartName=\"/xl/workbook.xml\" ContentType=\"application/vnd.openxmlformats-officedocument.spreadsheetml.sheet.main+xml\"/><Override PartName=\"/xl/worksheets/sheet1.xml\" ContentType=\"application/vnd.openxmlformats-officedocument.spreadsheetml.worksheet+xml\"/></Types>" },
                { "_rels/.rels", "<Relationships xmlns=\"http://schemas.openxmlformats.org/package/2006/relationships\"><Relationship Id=\"rId1\" Type=\"http://schemas.openxmlformats.org/officeDocument/2006/relationships/officeDocument\" Target=\"xl/workbook.xml\"/></Relationships>" },
                { "xl/workbook.xml", "<workbook xmlns=\"http://schemas.openxmlformats.org/spreadsheetml/2006/main\" xmlns:r=\"http://schemas.openxmlformats.org/officeDocument/2006/relationships\"><sheets><sheet name=\"Sheet1\" sheetId=\"1\" r:id=\"rId1\"/></sheets></workbook>" },
                { "xl/_rels/workbook.xml.rels", "<Relationships xmlns=\"http://schemas.openxmlformats.org/package/2006/relationships\"><Relationship Id=\"rId1\" Type=\"http://schemas.openxmlformats.org/officeDocument/2006/relationships/worksheet\" Target=\"worksheets/sheet1.xml\"/></Relationships>" },
                { "xl/worksheets/sheet1.xml", sheet.ToString() }
            };
            // The archive must be disposed before ToArray, because the zip's central directory is
            // written on dispose. Reading the stream inside the inner using would give an
            // incomplete file.
            using (MemoryStream stream = new MemoryStream())
            {
                using (ZipArchive zip = new ZipArchive(stream, ZipArchiveMode.Create))
                    foreach (KeyValuePair<string, string> part in parts)
                        using (StreamWriter writer = new StreamWriter(zip.CreateEntry(part.Key).Open()))
                            writer.Write(part.Value);
                return stream.ToArray();
            }
        }
    }
}
