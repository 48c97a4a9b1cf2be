using System;
using System.Data;

namespace MINOLIA.PrideRa.Entities
{
    /// <summary>
    /// A product brand.
    /// </summary>
    public class ProductBrand
    {
        public ProductBrand()
        {
        }

        /// <summary>
        /// Reads the current row; a NULL column leaves the default.
        /// </summary>
        public ProductBrand(IDataReader reader)
        {
            EntityReader.Fill(this, reader);
        }

        public Guid UniqueID { get; set; }
        public string BrandName { get; set; } = "";
        public bool IsActive { get; set; }
    }
}
