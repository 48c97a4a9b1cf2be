/*
 * Shows the executable's appSettings as key and value rows in gvAppSettings and writes changed
 * values back to the configuration file. LoadAppSettings copies the current settings into an
 * ObservableCollection bound to the grid. btnUpdate_Click compares each row with the live value
 * and calls SaveAppSettings only for rows that differ. Each save rewrites the file and refreshes
 * the cached section, so later reads see the new value.
 */
using System.Configuration;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Collections.Generic;
using System.Collections.Specialized;


namespace MINOLIA.PrideRa.POSRetail.Pages
{
    /// <summary>
    /// Interaction logic for AppSettings.xaml
    /// </summary>
    public partial class AppSettings : Page
    {
        ObservableCollection<ConnectionItem> _connectionitems = new ObservableCollection<ConnectionItem>();

        private static ObservableCollection<ConnectionItem> _InitialItems = new ObservableCollection<ConnectionItem>();

        public AppSettings()
        {
            InitializeComponent();
            this.LoadAppSettings();
        }

        private void LoadAppSettings()
        {
            try
            {
                NameValueCollection appSettings = ConfigurationManager.AppSettings;
                // With no settings the grid stays unbound; btnUpdate_Click then meets a null
                // ItemsSource and shows its error message.
                if (appSettings.Count == 0)
                {
                    App.ShowErrorMessageBox("No app settings value found", "PrideRa");
                }
                else
                {
                    // Each key becomes one ConnectionItem holding its current value.
                    List<ConnectionItem> lstItem = appSettings.AllKeys.ToList().Select(a=> new ConnectionItem { Key = a, Value = appSettings[a].ToString() }).ToList();
                    // Change only wraps the list in an ObservableCollection.
                    _connectionitems = Change(lstItem);
                    gvAppSettings.ItemsSource = _connectionitems;
                }
            }
            catch (ConfigurationErrorsException)
            {
                App.ShowErrorMessageBox("Error reading app settings", "PrideRa");
            }
        }

        private ObservableCollection<T> Change<T>(List<T> source)
        {
            ObservableCollection<T> target = new ObservableCollection<T>(source);
            return target;
        }

        private void SaveAppSettings(string key, string value)
        {
            try
            {
                var configFile = ConfigurationManager.OpenExeConfiguration(ConfigurationUserLevel.None);
                var settings = configFile.AppSettings.Settings;
                // A key not yet in the file is added rather than updated.
                if (settings[key] == null)
                {
                    settings.Add(key, value);
                }
                else
                {
                    settings[key].Value = value;
                }

                // Modified mode writes only changed settings; RefreshSection drops the cached
                // section so ConfigurationManager.AppSettings returns the saved value on the next
                // read.
                configFile.Save(ConfigurationSaveMode.Modified);
                ConfigurationManager.RefreshSection(configFile.AppSettings.SectionInformation.Name);
            }
            catch (ConfigurationErrorsException)
            {
                App.ShowErrorMessageBox("Error writing app settings", "PrideRa");
                // Rethrowing after the message makes btnUpdate_Click stop at the first failed key,
                // show its own error too and skip the success message.
                throw;
            }
        }

        private void btnUpdate_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                ObservableCollection<ConnectionItem> grdItems = gvAppSettings.ItemsSource as ObservableCollection<ConnectionItem>;
                NameValueCollection appSettings = ConfigurationManager.AppSettings;

                foreach (ConnectionItem item in grdItems)
                {
                    // Only changed rows are saved; a row whose key is missing from the live
                    // settings makes the indexer return null and ToString throw, which the catch
                    // below reports.
                    if (item.Value != appSettings[item.Key].ToString())
                    {
                        SaveAppSettings(item.Key, item.Value);
                    }
                }
                MessageBox.Show("Updated successfully!");
            }
            catch
            {
                App.ShowErrorMessageBox("Error in updating App Settings Value", "PrideRa");
            }
        }
    }
}
