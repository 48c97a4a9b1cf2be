/*
 * Holds a product row and two child lists, its category links and its size conversions, as plain
 * properties with no logic. The scalar properties are read from a data reader row through
 * EntityReader.Fill, and both lists start empty.
 */
using System;
using System.Collections.Generic;
using System.Data;
using MINOLIA.PrideRa.Utilities;

namespace MINOLIA.PrideRa.Entities
{
    /// <summary>
    /// A product with its categories and sizes.
    /// </summary>
    public class Products
    {
        public Products()
        {
        }

        /// <summary>
        /// Reads the current row; a NULL column leaves the default.
        /// </summary>
        public Products(IDataReader reader)
        {
            // This runs after the property initialisers, so any text or list property that Fill
            // does not touch stays empty instead of null.
            EntityReader.Fill(this, reader);
        }

        public Guid UniqueID { get; set; }
        public GlobalConfigurations.Mode Mode { get; set; }
        public bool IsActive { get; set; }
        /// <summary>
        /// These single IDs are stored alongside ProductsXCategoryList, and nothing here requires
        /// ProductCategoryID to appear among that list's categories.
        /// </summary>
        public Guid ProductCategoryID { get; set; }
        public Guid ProductBrandID { get; set; }
        public Guid ProductColorID { get; set; }
        public Guid ProductMeasurementID { get; set; }
        public string ProductName { get; set; } = "";
        public string ProductDescriptions { get; set; } = "";
        public string ProductDescriptionsForQuote { get; set; } = "";
        public string ProductCode { get; set; } = "";
        public string AdditionalInfo { get; set; } = "";
        public decimal ProductHeight { get; set; }
        public decimal ProductDepth { get; set; }
        public decimal ProductWidth { get; set; }
        public decimal ProductWeight { get; set; }
        public decimal UnitPrice { get; set; }
        public bool ShowProductPrice { get; set; }
        public string Image1 { get; set; } = "";
        public string Image2 { get; set; } = "";
        public string Image3 { get; set; } = "";
        public string Image4 { get; set; } = "";
        public string Image5 { get; set; } = "";
        public string URLFor3DView { get; set; } = "";
        public string DesignerInfo { get; set; } = "";
        public int EarliestAvailableDays { get; set; }
        /// <summary>
        /// The stock counts are independent ints that default to 0, and no relation between
        /// ActualStock, ReserveStock and LowStockIndication is enforced here.
        /// </summary>
        public int ActualStock { get; set; }
        public int ReserveStock { get; set; }
        public int LowStockIndication { get; set; }
        public int PromoSalesQty { get; set; }
        public bool IsNew { get; set; }
        public bool IsBestSales { get; set; }
        public bool IsSales { get; set; }
        public bool IsMiscellaneous { get; set; }
        public int ProductWarrenty { get; set; }
        public int SequenceNo { get; set; }
        public Guid UserAccountID { get; set; }
        public decimal HappyHourPrice { get; set; }
        public Guid ShareInventoryID { get; set; }
        public List<ProductsXCategory> ProductsXCategoryList { get; set; } = new List<ProductsXCategory>();
        /// <summary>
        /// Each entry links a base size of this product to a target size through an integer
        /// TargetConversion. A product with no sizes has a zero-length list here, not null.
        /// </summary>
        public List<ProductsXMeasurements> ProductMeasurementList { get; set; } = new List<ProductsXMeasurements>();
    }
}
