/*
 * Passes floor-plan table reads, saves and deletes to LayoutsDB. Save lets exceptions through,
 * while Delete turns any exception into false.
 */
using System;
using System.Collections.Generic;
using MINOLIA.PrideRa.DAL;
using MINOLIA.PrideRa.Entities;

namespace MINOLIA.PrideRa.BAL
{
    public static class LayoutBL
    {
        public static List<Layouts> GetList(Guid tableID)
        {
            return LayoutsDB.GetList(tableID);
        }

        public static void Save(Layouts layout)
        {
            LayoutsDB.Save(layout);
        }

        /// <summary>
        /// False when the table could not be removed.
        /// </summary>
        public static bool Delete(Guid tableID)
        {
            // Any exception from LayoutsDB.Delete gives false, so a caller cannot tell one kind of
            // failure from another.
            try
            {
                LayoutsDB.Delete(tableID);
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }
    }
}
