/*
 * Navigation menu control: each page button builds a new page and hands it, with a fixed button
 * key string, to the application's main window through LoadPages. The log-off button opens a
 * confirmation dialog instead of going through the main window. The main window is looked up once
 * at construction, so Application.Current.MainWindow must already be a MasterWindow by then.
 */
using System.Windows;
using System.Windows.Controls;

namespace MINOLIA.PrideRa.POSRetail
{
    /// <summary>
    /// Interaction logic for Menu.xaml
    /// </summary>
    public partial class Menu : UserControl
    {
        private string activeMenu;
        private MasterWindow master;
        private string ActiveMenu
        {
            get => activeMenu;
            set => activeMenu = value;
        }
        private MasterWindow Master
        {
            get => master;
            set => master = value;
        }
        public Menu()
        {
            InitializeComponent();
            // This requires the main window to be a MasterWindow; otherwise the as cast leaves
            // Master null for every page handler.
            Master = Application.Current.MainWindow as MasterWindow;
        }

        /// <summary>
        /// Both constructors set Master, which every page button's handler calls into.
        /// </summary>
        public Menu(string SelectedText)
        {
            InitializeComponent();

            ActiveMenu = SelectedText;
            Master = Application.Current.MainWindow as MasterWindow;
        }

        private void Menu_Loaded(object sender, RoutedEventArgs e)
        {

        }

        private void btnOrder_Click(object sender, RoutedEventArgs e)
        {
            // Each click passes a newly constructed page rather than reusing an earlier instance.
            Master.LoadPages(new Pages.Ordering(), "btnOrder");
        }

        private void btnReport_Click(object sender, RoutedEventArgs e)
        {
            Master.LoadPages(new Pages.Reports(), "btnReport");
        }

        private void btnInventory_Click(object sender, RoutedEventArgs e)
        {
            Master.LoadPages(new Pages.Inventory(), "btnInventory");
        }

        private void btnCustomers_Click(object sender, RoutedEventArgs e)
        {
            Master.LoadPages(new Pages.Customers(), "btnCustomers");
        }

        private void btnLogoff_Click(object sender, RoutedEventArgs e)
        {
            Controls.LogoffConfirmation lf = new Controls.LogoffConfirmation();
            // ShowDialog blocks this handler until the confirmation window closes, and its result
            // is not read here.
            lf.ShowDialog();
        }

        private void btnAdmin_Click(object sender, RoutedEventArgs e)
        {
            Master.LoadPages(new Pages.Admin(), "btnAdmin");
        }
    }
}
