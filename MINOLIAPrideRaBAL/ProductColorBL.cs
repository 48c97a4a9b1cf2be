/*
 * Reads product colours by ID and keyword through ProductColorDB. GetItem asks for one record and
 * GetList for a list, with both arguments passed on unchanged.
 */
using System;
using System.Collections.Generic;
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

        public static List<ProductColor> GetList(Guid productColorID, string keyword)
        {
            return ProductColorDB.GetList(productColorID, keyword);
        }
    }
}
