using System;
using System.IO;
using System.Web;
using System.Web.UI;

namespace MINOLIA.PrideRa.WebUI
{
    /// <summary>
    /// Messages and scripts the pages send to the browser, and upload file names.
    /// </summary>
    public static class WebUtilities
    {
        /// <summary>
        /// Shows the message in the master page's alert dialog.
        /// </summary>
        public static void ShowMessage(Page page, string message, string title)
        {
            RegisterStartupScript(page, "ShowAlert(" + Quote(message) + ", " + Quote(title) + ");");
        }

        /// <summary>
        /// Shows the message, and goes to redirectUrl when the dialog is closed.
        /// </summary>
        public static void OpenNewAddEditDialog(Page page, string title, string message, string redirectUrl)
        {
            RegisterStartupScript(page, "ShowAlert(" + Quote(message) + ", " + Quote(title) + ", " + Quote(redirectUrl) + ");");
        }

        /// <summary>
        /// Runs the script once the page has loaded. Each distinct script runs once.
        /// </summary>
        public static void RegisterStartupScript(Page page, string script)
        {
            ScriptManager.RegisterStartupScript(page, page.GetType(), script, script, true);
        }

        /// <summary>
        /// The same for a page without a script manager.
        /// </summary>
        public static void RegisterScript(Page page, string script)
        {
            page.ClientScript.RegisterStartupScript(page.GetType(), script, script, true);
        }

        /// <summary>
        /// Creates an empty file in the folder under the given name, or under "name (n)" when that
        /// is taken, trying at most maxAttempts names, and returns its full path.
        /// </summary>
        public static string CreateFileWithUniqueName(string folderPath, string fileName, int maxAttempts)
        {
            string name = Path.GetFileNameWithoutExtension(fileName), extension = Path.GetExtension(fileName);
            for (int attempt = 0; attempt < maxAttempts; attempt++)
            {
                string path = Path.Combine(folderPath, attempt == 0 ? name + extension : name + " (" + attempt + ")" + extension);
                try
                {
                    using (new FileStream(path, FileMode.CreateNew))
                        return path;
                }
                catch (IOException) when (File.Exists(path))
                {
                }
            }
            throw new IOException("No free file name for " + fileName + " in " + folderPath);
        }

        private static string Quote(string text)
        {
            return HttpUtility.JavaScriptStringEncode(text, true);
        }
    }
}
