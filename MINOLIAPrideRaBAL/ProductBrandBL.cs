/*
 * Reads product brands through ProductBrandDB, which sends an empty ID or keyword as NULL. GetItem
 * asks for one brand and GetList for a list.
 */
using System;
using System.Collections.Generic;
using MINOLIA.PrideRa.DAL;
using MINOLIA.PrideRa.Entities;

namespace MINOLIA.PrideRa.BAL
{
    public static class ProductBrandBL
    {
        public static ProductBrand GetItem(Guid productBrandID, string keyword)
        {
            return ProductBrandDB.GetItem(productBrandID, keyword);
        }

        public static List<ProductBrand> GetList(Guid productBrandID, string keyword)
        {
            return ProductBrandDB.GetList(productBrandID, keyword);
        }
    }
}
