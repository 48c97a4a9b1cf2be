using System;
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
    }
}
