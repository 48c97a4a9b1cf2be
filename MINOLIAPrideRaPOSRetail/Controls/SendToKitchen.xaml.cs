/*
 * Asks for the table and a kitchen preference and returns both as text. The table list holds the
 * active layouts, and the current order's table is preselected when it has one. Prompt shows the
 * window modally and formats the answer only on OK.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using MINOLIA.PrideRa.BAL;
using MINOLIA.PrideRa.Entities;

namespace MINOLIA.PrideRa.POSRetail.Controls
{
    public partial class SendToKitchen : Window
    {
        public SendToKitchen()
        {
            InitializeComponent();
            var AllTables = LayoutBL.GetList(Guid.Empty);
            // A null or empty list is bound as it is, without filtering.
            if (AllTables != null && AllTables.Count > 0)
                AllTables = AllTables.Where(a => a.IsActive).ToList();

            ddlTableName.ItemsSource = AllTables;
            Loaded += PromptDialog_Loaded;
        }
        void PromptDialog_Loaded(object sender, RoutedEventArgs e)
        {
           
            // Preselects the entry whose value matches the current order's table number; an order
            // with no table leaves the list unselected.
            if (ddlTableName.Items != null && Constants.AppSession.CurrentOrders.TableNumber != null)
            {
                ddlTableName.SelectedValue = Constants.AppSession.CurrentOrders.TableNumber;
            }            
            txtResponse.Focus();

        }

        /// <summary>
        /// Prompt user for additional instructions.
        /// </summary>
        public static string Prompt(string question, string title, string defaultValue = "", System.Windows.Input.InputType inputType = System.Windows.Input.InputType.Text)
        {
            var inputBox = new SendToKitchen();
            inputBox.ShowDialog();

            if (inputBox.DialogResult == true)
            {
                // Gives two lines, e.g. "Table : 5\nPreference : no onions"; with no table
                // selected the text after "Table : " is empty.
                return string.Format("{0} : {1}\n{2} : {3}", "Table", inputBox.ddlTableName.SelectedValue, "Preference", inputBox.txtResponse.Text);
            }
            else
                return null;
        }


        public string ResponseText
        {
            get
            {
                return txtResponse.Text;
            }
        }

        private void btnOk_Click(object sender, RoutedEventArgs e)
        {
            // Only OK sets DialogResult to true, which is the one case where Prompt returns text.
            this.DialogResult = true;
            this.Close();
        }

        private void btnCancel_Click(object sender, RoutedEventArgs e)
        {
            this.DialogResult = false;
            this.Close();
        }
    }
}
