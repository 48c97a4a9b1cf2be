/*
 * Carries the site's outgoing-mail settings (server, login, port and the from, to, copy and
 * blind-copy addresses) along with the company's names and address. It is filled from one data row
 * or built empty. Every string starts as "", so a NULL column reads as empty text rather than
 * null.
 */
using System;
using System.Data;
using MINOLIA.PrideRa.Utilities;

namespace MINOLIA.PrideRa.Entities
{
    /// <summary>
    /// The web site's mail and company settings.
    /// </summary>
    public class WebSettings
    {
        public WebSettings()
        {
        }

        /// <summary>
        /// Reads the current row; a NULL column leaves the default.
        /// </summary>
        public WebSettings(IDataReader reader)
        {
            EntityReader.Fill(this, reader);
        }

        public Guid UniqueID { get; set; }
        public GlobalConfigurations.Mode Mode { get; set; }
        public bool IsActive { get; set; }
        public string SMTPserver { get; set; } = "";
        public string SMTPUserName { get; set; } = "";
        public string SMTPpassword { get; set; } = "";
        /// <summary>
        /// Stays 0 when the column is NULL, since an int has no empty-text default.
        /// </summary>
        public int SMTPPort { get; set; }
        public string ContactEmailAddress { get; set; } = "";
        public string SalesEmailAddress { get; set; } = "";
        public string FromEmailAddress { get; set; } = "";
        public string ToEmailAddress { get; set; } = "";
        public string CCEmailAddress { get; set; } = "";
        public string BCCEmailAddress { get; set; } = "";
        public string CompanyAddress { get; set; } = "";
        public string CompanyFullName { get; set; } = "";
        public string CompanyShortName { get; set; } = "";
    }
}
