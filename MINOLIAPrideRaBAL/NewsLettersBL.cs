/*
 * Looks up newsletters by ID and keyword through NewsLettersDB. GetItem asks for one record and
 * GetList for a list, and both pass the two filters on unchanged.
 */
using System;
using System.Collections.Generic;
using MINOLIA.PrideRa.DAL;
using MINOLIA.PrideRa.Entities;

namespace MINOLIA.PrideRa.BAL
{
    public static class NewsLettersBL
    {
        public static NewsLetters GetItem(Guid newsLettersID, string keyword)
        {
            return NewsLettersDB.GetItem(newsLettersID, keyword);
        }

        public static List<NewsLetters> GetList(Guid newsLettersID, string keyword)
        {
            return NewsLettersDB.GetList(newsLettersID, keyword);
        }
    }
}
