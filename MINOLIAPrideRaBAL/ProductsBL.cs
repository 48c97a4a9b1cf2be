/*
 * Reads and writes products through ProductsDB. Save and SaveLocal go to separate ProductsDB
 * methods, and DeleteLocal returns ProductsDB.Delete's own result rather than catching exceptions.
 */
using System;
using System.Collections.Generic;
using MINOLIA.PrideRa.DAL;
using MINOLIA.PrideRa.Entities;

namespace MINOLIA.PrideRa.BAL
{
    public static class ProductsBL
    {
        public static Products GetItem(Guid productsID, string keyword)
        {
            return ProductsDB.GetItem(productsID, keyword);
        }

        public static List<Products> GetList(Guid productsID, string keyword)
        {
            return ProductsDB.GetList(productsID, keyword);
        }

        public static void Save(Products product)
        {
            ProductsDB.Save(product);
        }

        public static void SaveLocal(Products product)
        {
            ProductsDB.SaveLocal(product);
        }

        /// <summary>
        /// Empties the local database's products; false when that failed.
        /// </summary>
        public static bool DeleteLocal()
        {
            // There is no try here: the bool comes from ProductsDB.Delete, and any exception that
            // method throws still reaches the caller.
            return ProductsDB.Delete();
        }
    }
}
