/*
 * Reads product categories through ProductCategoryDB, which sends an empty ID or keyword as NULL.
 * GetItem asks for one category and GetList for a list.
 */
using System;
using System.Collections.Generic;
using MINOLIA.PrideRa.DAL;
using MINOLIA.PrideRa.Entities;

namespace MINOLIA.PrideRa.BAL
{
    public static class ProductCategoryBL
    {
        public static ProductCategory GetItem(Guid productCategoryID, string keyword)
        {
            return ProductCategoryDB.GetItem(productCategoryID, keyword);
        }

        public static List<ProductCategory> GetList(Guid productCategoryID, string keyword)
        {
            return ProductCategoryDB.GetList(productCategoryID, keyword);
        }
    }
}
