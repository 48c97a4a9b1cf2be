using System;
using MINOLIA.PrideRa.DAL;
using MINOLIA.PrideRa.Entities;

namespace MINOLIA.PrideRa.BAL
{
    public static class ProductColorBL
    {
        public static ProductColor GetItem(Guid productColorID, string keyword)
        {
            return ProductColorDB.GetItem(productColorID, keyword);
        }
    }
}
