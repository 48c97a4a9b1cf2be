/*
 * Top navigation menu control: each button handler builds a new page and hands it, with the
 * clicked button's name, to the main window's LoadPages method. Log off instead opens a modal
 * confirmation window.
 */
using System.Windows;
using System.Windows.Controls;

namespace MINOLIA.PrideRa.POSFB
{
    /// <summary>
    /// Interaction logic for Menu.xaml
    /// </summary>
    public partial class Menu : UserControl
    {
        private string ActiveMenu
        {
            get;
            set;
        }

        /// <summary>
        /// Looked up from the application's main window during construction; the as cast yields
        /// null when that window is not a MasterWindow.
        /// </summary>
        private MasterWindow Master
        {
            get;
            set;
        }

        public Menu()
        {
            InitializeComponent();
            Master = Application.Current.MainWindow as MasterWindow;
        }

        /// <summary>
        /// Only this constructor sets ActiveMenu; both set Master.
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
            // Each click creates a fresh page instance rather than reusing one, and the string
            // passed matches the handler's button name.
            Master.LoadPages(new POSFB.Pages.Ordering(), "btnOrder");
        }

        private void btnReport_Click(object sender, RoutedEventArgs e)
        {
            Master.LoadPages(new POSFB.Pages.Reports(), "btnReport");
        }

        private void btnInventory_Click(object sender, RoutedEventArgs e)
        {
            Master.LoadPages(new POSFB.Pages.Inventory(), "btnInventory");
        }

        private void btnCustomers_Click(object sender, RoutedEventArgs e)
        {
            Master.LoadPages(new POSFB.Pages.Customers(), "btnCustomers");
        }

        private void btnLogoff_Click(object sender, RoutedEventArgs e)
        {
            POSFB.Controls.LogoffConfirmation l = new Controls.LogoffConfirmation();
            // ShowDialog blocks here until the confirmation window closes; its result is not read.
            l.ShowDialog();
        }

        private void btnAdmin_Click(object sender, RoutedEventArgs e)
        {
            Master.LoadPages(new POSFB.Pages.Admin(), "btnAdmin");
        }
    }
}
