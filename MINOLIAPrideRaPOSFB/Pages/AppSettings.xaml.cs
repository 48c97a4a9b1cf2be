/*
 * Shows the executable's appSettings as editable key/value rows and writes changed values back to
 * the config file. Loading copies every key and value into ConnectionItem objects inside an
 * ObservableCollection bound to the grid. On update, each row is compared with the value currently
 * loaded, and only the differing ones are saved and their section refreshed.
 */
using MINOLIA.PrideRa.Entities;
using MINOLIA.PrideRa.POSFB.Constants;
using MINOLIA.PrideRa.Utilities;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Configuration;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;

namespace MINOLIA.PrideRa.POSFB.Pages
{
    /// <summary>
    /// Interaction logic for AppSettings.xaml
    /// </summary>
    public partial class AppSettings : Page
    {
        private ObservableCollection<ConnectionItem> _connectionitems = new ObservableCollection<ConnectionItem>();
        private static ObservableCollection<ConnectionItem> _InitialItems = new ObservableCollection<ConnectionItem>();

        public AppSettings()
        {
            this.InitializeComponent();
            LoadAppSettings();
        }

        private void LoadAppSettings()
        {
            try
            {
                var appSettings = ConfigurationManager.AppSettings;

                // With no settings, an error is shown and the grid is left unbound.
                if (appSettings.Count == 0)
                {
                    App.ShowErrorMessageBox("No app settings value found", "PrideRa");
                }
                else
                {
                    List<string> allKeys = appSettings.AllKeys.ToList();
                    // Keys come from AllKeys, so each indexer lookup finds its entry.
                    List<ConnectionItem> connections = allKeys.Select(key => new ConnectionItem { Key = key, Value = appSettings[key].ToString() }).ToList();

                    _connectionitems = Change<ConnectionItem>(connections);

                    this.gvAppSettings.ItemsSource = _connectionitems;
                }
            }
            catch (ConfigurationErrorsException)
            {
                App.ShowErrorMessageBox("Error reading app settings", "PrideRa");
            }
        }

        /// <summary>
        /// Copies the list into a new ObservableCollection so the grid can track added or removed
        /// rows.
        /// </summary>
        private ObservableCollection<T> Change<T>(List<T> source)
        {
            var target = new ObservableCollection<T>(source);
            return target;
        }

        private void SaveAppSettings(string key, string value)
        {
            try
            {
                Configuration configFile = ConfigurationManager.OpenExeConfiguration(ConfigurationUserLevel.None);
                var settings = configFile.AppSettings.Settings;
                // An unknown key is added; an existing key has its value replaced.
                if (settings[key] == null)
                {
                    settings.Add(key, value);
                }
                else
                {
                    settings[key].Value = value;
                }
                // Modified mode writes only the changed entries. RefreshSection makes the next
                // ConfigurationManager.AppSettings read reload from disk, so the new value is what
                // later reads see.
                configFile.Save(ConfigurationSaveMode.Modified);
                ConfigurationManager.RefreshSection(configFile.AppSettings.SectionInformation.Name);
            }
            catch (ConfigurationErrorsException)
            {
                App.ShowErrorMessageBox("Error writing app settings", "PrideRa");
                // The rethrow stops btnUpdate_Click's loop and shows its error too; rows saved
                // before the failure stay saved.
                throw;
            }
        }

        private void btnUpdate_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                ObservableCollection<ConnectionItem> connectionUpdatedItems = this.gvAppSettings.ItemsSource as ObservableCollection<ConnectionItem>;
                var appSettings = ConfigurationManager.AppSettings;

                foreach (ConnectionItem connectionItem in connectionUpdatedItems)
                {
                    // A key with no current setting makes ToString throw on null, which the catch
                    // below reports as an update error.
                    if (connectionItem.Value != appSettings[connectionItem.Key].ToString())
                    {
                        this.SaveAppSettings(connectionItem.Key, connectionItem.Value);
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
