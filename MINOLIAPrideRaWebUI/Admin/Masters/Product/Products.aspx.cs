/*
 * Admin page that lists active products with search, paging and Excel export, and updates prices
 * and stock in bulk from an uploaded spreadsheet. The grid's page number is kept in WebSession so
 * the grid returns to the same page on a later visit. An upload parses each sheet row and matches
 * it to one existing active product by name, brand and size. The matched products go into
 * gvInventory and a client-side confirmation opens. The confirm button then reads the possibly
 * edited grid values, saves each product and rebinds the main list.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using MINOLIA.PrideRa.Entities;
using MINOLIA.PrideRa.BAL;
using System.IO;
using Excel;

namespace MINOLIA.PrideRa.WebUI.Admin.Masters.Product
{
    public class Products : System.Web.UI.Page
    {
        protected HyperLink lnkAddProduct;
        protected TextBox txtSearch;
        protected Button btnSearch;
        protected Button btnShowAll;
        protected Button btnExport;
        protected GridView grdProducts;
        protected FileUpload uplInventoryExcel;
        protected Button btnUploadInventoryExcel;
        protected Label lblError;
        protected GridView gvInventory;
        protected Button btnConfirmUpdate;

        /// <summary>
        /// Casts the base master page to PrideRa so its ExportToExcel helper can be called; if the
        /// page runs under a different master type, the cast throws InvalidCastException.
        /// </summary>
        public new PrideRa Master
        {
            get
            {
                return (PrideRa)base.Master;
            }
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            // Runs on every request, postbacks included, before any binding takes place.
            WebSession.RedirectToAdminDashBoard(false);
            // Only the first request binds here; on postbacks the handlers rebind as needed.
            if (!IsPostBack)
            {
                // WebSession.PageNumber is 1-based and 0 means unset, while PageIndex is 0-based:
                // a stored 3 gives PageIndex 2.
                if (WebSession.PageNumber == 0)
                    WebSession.PageNumber = 1;
                else
                    grdProducts.PageIndex = WebSession.PageNumber - 1;

                BindProductList(string.Empty);
                
            }
                   
        }

        private void BindProductList(string searchWord)
        {
            // Inactive products are filtered out here rather than by the BL call, then sorted by
            // name so rows keep the same order from one page to the next.
            List<MINOLIA.PrideRa.Entities.Products> prodList = ProductsBL.GetList(Guid.Empty, searchWord);
            prodList = prodList.Where(pb => pb.IsActive).OrderBy(pb => pb.ProductName).ToList();
            grdProducts.DataSource = prodList;
            grdProducts.DataBind();

            // An empty result still binds, which clears the grid, and then shows a popup.
            if (prodList.Count == 0)
                WebUtilities.ShowMessage(this, "No Product found", "PrideRa");
        }

        protected void grdProducts_PageIndexChanging(object sender, GridViewPageEventArgs e)
        {
            // Stores the new page 1-based, so NewPageIndex 4 is saved as 5; rebinding with the
            // current search text keeps the filter while paging.
            grdProducts.PageIndex = e.NewPageIndex;
            WebSession.PageNumber = e.NewPageIndex + 1;
            BindProductList(txtSearch.Text.Trim());
        }

        protected void grdProducts_RowDataBound(object sender, GridViewRowEventArgs e)
        {
            // Header and footer rows have no DataItem, so only data rows are filled in.
            if (e.Row.RowType == DataControlRowType.DataRow)
            {
                Label lblCategoryName = e.Row.FindControl("lblCategoryName") as Label;
                Label lblBrandName = e.Row.FindControl("lblBrandName") as Label;
                Label lblSizeName = e.Row.FindControl("lblSizeName") as Label;
                MINOLIA.PrideRa.Entities.Products curProduct = (MINOLIA.PrideRa.Entities.Products)e.Row.DataItem;

                // Category is always looked up, but brand and size only when their ID is not
                // Guid.Empty, so each row makes up to three BL lookups.
                lblCategoryName.Text = ProductCategoryBL.GetItem(curProduct.ProductCategoryID, string.Empty).CategoryName;
                lblBrandName.Text = curProduct.ProductBrandID != Guid.Empty ? ProductBrandBL.GetItem(curProduct.ProductBrandID, string.Empty).BrandName : string.Empty;
                lblSizeName.Text = curProduct.ProductMeasurementID != Guid.Empty ? ProductMeasurementBL.GetItem(curProduct.ProductMeasurementID, string.Empty).MeasurementName : string.Empty;
            }
        }

        protected void btnSearch_Click(object sender, EventArgs e)
        {
            // Whitespace-only input counts as empty and leaves the grid unchanged.
            if (txtSearch.Text.Trim().Length == 0)
            {
                WebUtilities.ShowMessage(this, "Please enter the search word", "PrideRa");
            }
            else
                BindProductList(txtSearch.Text.Trim());
        }

        protected void btnShowAll_Click(object sender, EventArgs e)
        {
            BindProductList(string.Empty);
        }

        protected void btnExportToExcel(object sender, EventArgs e)
        {
            // Rebinds the full active list, dropping any search filter, before the grid is handed
            // to the master's export.
            BindProductList(string.Empty);
            Master.ExportToExcel<MINOLIA.PrideRa.Entities.Products>(grdProducts, "ProductsReport");
        }

        //Added for Excel export
        public override void VerifyRenderingInServerForm(Control control)
        {

        }

        protected void btnUploadInventoryExcel_Click(object sender, EventArgs e)
        {
            // Hides any error left over from a previous confirm attempt.
            lblError.Visible = false;

            string filename = string.Empty, filepath = string.Empty, FinalFilePath = string.Empty;
            filename = uplInventoryExcel.FileName;
            // The extension is compared case-insensitively; any other file type, or no file at
            // all, returns without a message.
            string uploadExtension = Path.GetExtension(filename).ToLower();
            if (uploadExtension != ".xls" && uploadExtension != ".xlsx")
            {
                return;
            }
            filepath = Server.MapPath("~/Images/ProductsImages/");
            // The upload is saved under a unique name in the product images folder, so it does not
            // overwrite an existing file.
            FinalFilePath = WebUtilities.CreateFileWithUniqueName(filepath, filename, 1024);
            uplInventoryExcel.SaveAs(FinalFilePath);
            // DeleteOnClose removes the saved copy when the stream closes at the end of the using
            // block, early returns included.
            using (FileStream stream = new FileStream(FinalFilePath, FileMode.Open, FileAccess.ReadWrite, FileShare.Read, 4096, FileOptions.DeleteOnClose))
            {
                IExcelDataReader excelReader = null;
                
                if (uploadExtension == ".xls")
                {
                    //1. Reading from a binary Excel file ('97-2003 format; *.xls)
                    excelReader = ExcelReaderFactory.CreateBinaryReader(stream);
                }
                else if (uploadExtension == ".xlsx")
                {
                    //2. Reading from a OpenXml Excel file (2007 format; *.xlsx)
                    excelReader = ExcelReaderFactory.CreateOpenXmlReader(stream);
                }
                if (excelReader == null)
                {
                    return;
                }

                //3. DataSet - Create column names from first row
                excelReader.IsFirstRowAsColumnNames = true;

                // Active products, brands and measurements are loaded once, and every sheet row is
                // matched against these in-memory lists.
                List<MINOLIA.PrideRa.Entities.Products> prodList = ProductsBL.GetList(Guid.Empty, string.Empty);
                if (prodList != null && prodList.Count > 0)
                {
                    prodList = prodList.Where(a => a.IsActive).ToList();
                }
                List<ProductBrand> pbList = ProductBrandBL.GetList(Guid.Empty, string.Empty);
                if (pbList != null && pbList.Count > 0)
                {
                    pbList = pbList.Where(a => a.IsActive).ToList();
                }
                List<ProductMeasurement> pmList = ProductMeasurementBL.GetList(Guid.Empty, string.Empty);
                if (pmList != null && pmList.Count > 0)
                {
                    pmList = pmList.Where(a => a.IsActive).ToList();
                }

                List<MINOLIA.PrideRa.Entities.Products> updatedList;
                List<MINOLIA.PrideRa.Entities.Products> excelList = new List<MINOLIA.PrideRa.Entities.Products>();
                string Size = string.Empty, Brand = string.Empty;

                //To skip the Headers
                excelReader.Read();

                // A row that fails to parse or fails to match is skipped with no message, so the
                // confirmation grid shows only rows that succeeded.
                while (excelReader.Read())
                {
                    MINOLIA.PrideRa.Entities.Products curProduct;
                    try
                    {
                        curProduct = new MINOLIA.PrideRa.Entities.Products();

                        //1st Column : ProductName
                        //2nd Column : Size
                        //3rd Column : Brand
                        //4th Column : UnitPrice
                        //5th Column : HappyHourPrice
                        //6th Column : ActualStock
                        //7th Column : ReserveStock
                        //8th Column : LowStockIndicator

                        curProduct.ProductName = excelReader.GetString(0);
                        // Size and Brand live outside the loop but are overwritten for each row
                        // before they are used.
                        Size = excelReader.GetString(1);
                        Brand = excelReader.GetString(2);
                        //do NOT use ToDecimal(), may fail if the value is empty or no integer
                        curProduct.UnitPrice = excelReader.GetDecimal(3);
                        curProduct.HappyHourPrice = excelReader.GetDecimal(4);
                        curProduct.ActualStock = excelReader.GetInt32(5);
                        curProduct.ReserveStock = excelReader.GetInt32(6);
                        curProduct.LowStockIndication = excelReader.GetInt32(7);
                    }
                    catch
                    {
                        // A missing or non-numeric cell in any column drops the whole row.
                        continue;
                    }
                    
                    MINOLIA.PrideRa.Entities.Products updateProduct;
                    try
                    {
                        // Product names must match exactly. Single requires exactly one active
                        // brand with that name, one active size with that name, and one product
                        // with that brand and size; zero or several matches throw, and the catch
                        // skips the row. For example, two active brands named alike make every row
                        // with that brand be skipped.
                        updatedList = prodList.Where(a => a.ProductName == curProduct.ProductName).ToList();
                        ProductBrand BrandCombination = pbList.Where(a => a.BrandName == Brand).Single();
                        ProductMeasurement SizeCombination = pmList.Where(a => a.MeasurementName == Size).Single();
                        updateProduct = updatedList.Where(a => a.ProductBrandID == BrandCombination.UniqueID && a.ProductMeasurementID == SizeCombination.UniqueID).Single();
                        // Values are only copied onto the loaded entities here; nothing is saved
                        // until the confirm button is pressed.
                        updateProduct.UnitPrice = curProduct.UnitPrice;
                        updateProduct.HappyHourPrice = curProduct.HappyHourPrice;
                        updateProduct.ActualStock = curProduct.ActualStock;
                        updateProduct.ReserveStock = curProduct.ReserveStock;
                        updateProduct.LowStockIndication = curProduct.LowStockIndication;
                    }
                    catch
                    {
                        continue;
                    }
                    excelList.Add(updateProduct);
                }
                // The reader is disposed here, and the using block closes the stream, which also
                // deletes the file.
                excelReader.Dispose();

                // Binding gvInventory fires gvInventory_RowDataBound for each row, then a startup
                // script calls OpenConfirmation so the user can review the matched rows.
                gvInventory.DataSource = excelList;
                gvInventory.DataBind();
                WebUtilities.RegisterStartupScript(this, "OpenConfirmation();");
            }
        }

        protected void btnConfirmUpdate_Click(object sender, EventArgs e)
        {
            // The save list is rebuilt from the grid rows and each product is reloaded by its
            // hidden ID, so whatever the user typed in the grid is what gets saved.
            List<MINOLIA.PrideRa.Entities.Products> excelList = new List<MINOLIA.PrideRa.Entities.Products>();
            foreach (GridViewRow gvr in gvInventory.Rows)
            {
                try
                {
                    // A bad value in any row stops the whole update before anything is saved, and
                    // the confirmation reopens with an error.
                    Guid productIDGUID = Guid.Parse((gvr.FindControl("hdnProductID") as HiddenField).Value);
                    MINOLIA.PrideRa.Entities.Products updatedProduct = ProductsBL.GetItem(productIDGUID, string.Empty);

                    decimal UnitPrice = 0.00M, HappyHourPrice = 0.00M;
                    int ActualStock = 0, ReserveStock = 0, LowStockIndicator = 0;
                    // Convert parses with the current culture; an empty or non-numeric box throws
                    // FormatException, which the catch handles.
                    UnitPrice = Convert.ToDecimal((gvr.FindControl("txtUnitPrice") as TextBox).Text);
                    HappyHourPrice = Convert.ToDecimal((gvr.FindControl("txtHappyHourPrice") as TextBox).Text);
                    ActualStock = Convert.ToInt32((gvr.FindControl("txtActualStock") as TextBox).Text);
                    ReserveStock = Convert.ToInt32((gvr.FindControl("txtReserveStock") as TextBox).Text);
                    LowStockIndicator = Convert.ToInt32((gvr.FindControl("txtLowStockIndication") as TextBox).Text);

                    updatedProduct.UnitPrice = UnitPrice;
                    updatedProduct.HappyHourPrice = HappyHourPrice;
                    updatedProduct.ActualStock = ActualStock;
                    updatedProduct.ReserveStock = ReserveStock;
                    updatedProduct.LowStockIndication = LowStockIndicator;
                    excelList.Add(updatedProduct);
                }
                catch
                {
                    lblError.Text = "Please check the values";
                    lblError.Visible = true;
                    WebUtilities.RegisterStartupScript(this, "OpenConfirmation();");
                    return;
                }
            }
            // Products are saved one at a time, so a failure partway through leaves the earlier
            // ones saved while the error is still shown.
            try
            {
                foreach(MINOLIA.PrideRa.Entities.Products curProd in excelList)
                {
                    ProductsBL.Save(curProd);
                }
                // Sorts by name before removing inactive products, giving the same rows in the
                // same order as BindProductList with no search word.
                excelList = ProductsBL.GetList(Guid.Empty, string.Empty).OrderBy(a => a.ProductName).ToList();
                if (excelList != null && excelList.Count > 0)
                {
                    excelList = excelList.Where(a => a.IsActive).ToList();
                }
                grdProducts.DataSource = excelList;
                grdProducts.DataBind();
                WebUtilities.ShowMessage(this, "Inventory updated successfully!", "PrideRa");
            }
            catch
            {
                lblError.Text = "Error while saving the Inventory. Please try again later.";
                lblError.Visible = true;
                WebUtilities.RegisterStartupScript(this, "OpenConfirmation();");
            }
        }

        protected void gvInventory_RowDataBound(object sender, GridViewRowEventArgs e)
        {
            if (e.Row.RowType == DataControlRowType.DataRow)
            {
                // Each row reloads its product and fetches the full brand and size lists, inactive
                // entries included. Rows reached the grid only after matching one active brand and
                // one size, so Single finds their names here. There is no catch, so a throw
                // escapes the data binding.
                Guid productIDGUID = Guid.Parse((e.Row.FindControl("hdnProductID") as HiddenField).Value);
                MINOLIA.PrideRa.Entities.Products curProduct = ProductsBL.GetItem(productIDGUID, string.Empty);

                Label lblProductSize = e.Row.FindControl("lblProductSize") as Label;
                lblProductSize.Text = ProductMeasurementBL.GetList(Guid.Empty, string.Empty).Where(a => a.UniqueID == curProduct.ProductMeasurementID).Select(a => a.MeasurementName).Single();
                Label lblProductBrand = e.Row.FindControl("lblProductBrand") as Label;
                lblProductBrand.Text = ProductBrandBL.GetList(Guid.Empty, string.Empty).Where(a => a.UniqueID == curProduct.ProductBrandID).Select(a => a.BrandName).Single();
            }
        }
    }
}
