/*
 * Writes tables of strings as an XML Spreadsheet workbook saved under an .xls name, one worksheet
 * per dictionary entry. Export builds a single sheet from a DataGrid's bound columns.
 * ExportDailySalesReport builds Summary, Orders and Products sheets. Both turn each item into a
 * string[] row through Value, and Save asks for a path and writes every cell as type String.
 * Cancelling the file dialog writes nothing.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Controls;
using System.Windows.Data;
using System.Xml;
using Microsoft.Win32;
using MINOLIA.PrideRa.Entities;

namespace MINOLIA.PrideRa.POSRetail.Helpers
{
    /// <summary>
    /// Saves rows as an Excel workbook (XML Spreadsheet) where the user chooses.
    /// </summary>
    public static class ExcelExportHelper
    {
        /// <summary>
        /// The grid's rows, with a column for each bound column of the grid.
        /// </summary>
        public static void Export(DataGrid grid, string name)
        {
            // Only columns with a plain Binding are kept, so template columns and multi-bindings
            // are left out; each kept column's Path names the value read from every row.
            List<DataGridBoundColumn> columns = grid.Columns.OfType<DataGridBoundColumn>().Where(c => c.Binding is Binding).ToList();
            // The first row holds the column headers, and every later row lines up with them.
            List<string[]> rows = new List<string[]> { columns.Select(c => Convert.ToString(c.Header)).ToArray() };
            foreach (object item in grid.Items)
                rows.Add(columns.Select(c => Value(item, ((Binding)c.Binding).Path.Path)).ToArray());
            // The given name serves as both the file name and the only sheet's name.
            Save(name, new Dictionary<string, List<string[]>> { { name, rows } });
        }

        /// <summary>
        /// The day's figures, its orders with their cashier, and the products sold.
        /// </summary>
        public static void ExportDailySalesReport(List<Orders> orders, List<UserAccount> users, IEnumerable<object> inventory, DateTime startDate, DateTime endDate, Dictionary<string, string> values)
        {
            List<string[]> summary = new List<string[]> { new[] { "Period", startDate.ToString("dd MMM yyyy HH:mm") + " - " + endDate.ToString("dd MMM yyyy HH:mm") } };
            // The extra figures follow the period row in the dictionary's own enumeration order.
            summary.AddRange(values.Select(v => new[] { v.Key, v.Value }));

            List<string[]> sales = new List<string[]> { new[] { "Order", "Date", "Cashier", "Total", "Status" } };
            sales.AddRange(orders.Select(o => new[] { o.OrderNumber, o.CreatedDate.ToString("dd MMM yyyy HH:mm"),
                users.Where(u => u.UniqueID == o.AdminUserAccountID).Select(u => u.FirstName).FirstOrDefault(), o.Total.ToString("0.00"), o.OrderStatus }));

            List<string[]> products = new List<string[]> { new[] { "Product", "Sold", "Stock" } };
            if (inventory != null)
                products.AddRange(inventory.Select(i => new[] { Value(i, "ProductName"), Value(i, "NoOfProducts"), Value(i, "ActualStockCount") }));

            Save("DailySalesReport", new Dictionary<string, List<string[]>> { { "Summary", summary }, { "Orders", sales }, { "Products", products } });
        }

        private static string Value(object item, string path)
        {
            // Rows from a DataView are read by column name; any other item is read through
            // reflection.
            if (item is DataRowView)
                return Convert.ToString(((DataRowView)item)[path]);
            System.Reflection.PropertyInfo property = item.GetType().GetProperty(path);
            return property == null ? string.Empty : Convert.ToString(property.GetValue(item, null));
        }

        private static void Save(string name, Dictionary<string, List<string[]>> sheets)
        {
            SaveFileDialog dialog = new SaveFileDialog { FileName = name + ".xls", Filter = "Excel workbook (*.xls)|*.xls" };
            if (dialog.ShowDialog() != true)
                return;

            const string ss = "urn:schemas-microsoft-com:office:spreadsheet";
            // Disposing the writer at the end of the using block flushes the XML to the file.
            using (XmlWriter xml = XmlWriter.Create(dialog.FileName, new XmlWriterSettings { Indent = true }))
            {
                // The mso-application processing instruction tags the file as an Excel
                // spreadsheet.
                xml.WriteProcessingInstruction("mso-application", "progid=\"Excel.Sheet\"");
                xml.WriteStartElement("Workbook", ss);
                foreach (KeyValuePair<string, List<string[]>> sheet in sheets)
                {
                    xml.WriteStartElement("Worksheet", ss);
                    // Excel allows at most 31 characters in a sheet name, so a 40-character key
                    // keeps only its first 31.
                    xml.WriteAttributeString("Name", ss, sheet.Key.Length > 31 ? sheet.Key.Substring(0, 31) : sheet.Key);
                    xml.WriteStartElement("Table", ss);
                    foreach (string[] row in sheet.Value)
                    {
                        xml.WriteStartElement("Row", ss);
                        foreach (string cell in row)
                        {
                            xml.WriteStartElement("Cell", ss);
                            xml.WriteStartElement("Data", ss);
                            xml.WriteAttributeString("Type", ss, "String");
                            xml.WriteString(cell ?? string.Empty);
                            // These two calls close Data and then Cell, in reverse order of
                            // opening.
                            xml.WriteEndElement();
                            xml.WriteEndElement();
                        }
                        xml.WriteEndElement();
                    }
                    // These two calls close Table and then Worksheet, before the next sheet
                    // starts.
                    xml.WriteEndElement();
                    xml.WriteEndElement();
                }
                xml.WriteEndElement();
            }
        }
    }
}
