using System;
using System.Data;
using MINOLIA.PrideRa.Utilities;

namespace MINOLIA.PrideRa.Entities
{
    /// <summary>
    /// Links a product to a category.
    /// </summary>
    public class ProductsXCategory
    {
        public ProductsXCategory()
        {
        }

        /// <summary>
        /// Reads the current row; a NULL column leaves the default.
        /// </summary>
        public ProductsXCategory(IDataReader reader)
        {
            EntityReader.Fill(this, reader);
        }

        public Guid UniqueID { get; set; }
        public GlobalConfigurations.Mode Mode { get; set; }
        public bool IsActive { get; set; }
        public Guid ProductsID { get; set; }
        public Guid ProductCategoryID { get; set; }
        public Guid UserAccountID { get; set; }
    }
}
