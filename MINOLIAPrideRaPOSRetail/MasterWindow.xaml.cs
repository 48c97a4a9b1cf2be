using System;
using System.Linq;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;
using System.Windows.Navigation;
using System.Windows.Threading;
using MINOLIA.PrideRa.BAL;
using MINOLIA.PrideRa.POSRetail.Constants;
using MINOLIA.PrideRa.POSRetail.Helpers;
using MINOLIA.PrideRa.POSRetail.Printer;
using MINOLIA.PrideRa.POSRetail.Pages;

namespace MINOLIA.PrideRa.POSRetail
{
    /// <summary>
    /// Interaction logic for MasterWindow.xaml
    /// </summary>
    public partial class MasterWindow : Window
    {
        #region Global Variable
        private bool _allowDirectNavigation = false;
        private NavigatingCancelEventArgs _navArgs = null;
        private Duration _duration = new Duration(TimeSpan.FromMilliseconds(200));
        private double _oldHeight = 0;
        #endregion

        #region Constructor

        public MasterWindow()
        {
            InitializeComponent();
            StartTimer();
        }
        
        /// <summary>
        /// starting timer on top left corner
        /// </summary>
        private void StartTimer()
        {
            DispatcherTimer dispatcherTimer = new DispatcherTimer();
            dispatcherTimer.Tick += new EventHandler(dispatcherTimer_Tick);
            dispatcherTimer.Interval = new TimeSpan(0, 0, 1);
            dispatcherTimer.Start();
        }

        /// <summary>
        /// fires at every one second and fetch current machine time
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void dispatcherTimer_Tick(object sender, EventArgs e)
        {
            // Shows day, short month name, 12-hour time, seconds and the AM/PM marker. It is
            // refreshed every second by the timer started in the constructor.
            lblTimer.Text = DateTime.Now.ToString("dd MMM hh:mm ss tt");
        }
        #endregion
        #region Events
        

        #region Event - Window_Loaded
        /// <summary>
        /// post window load activity
        /// Login page of POS application
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            LoadPages(new MINOLIA.PrideRa.POSRetail.Pages.Login(), string.Empty);
        }
        #endregion

        #region Event - btnClose_Click
        /// <summary>
        /// closing the application
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnClose_Click(object sender, RoutedEventArgs e)
        {
            if (App.ConfirmationDialog("Do you want to close the application?", "Exit Confirmation"))
            {
                // The pole display is cleared before shutdown so it does not keep showing the last
                // sale.
                PoleDisplayHelper.ClearDisplay();
                Application.Current.Shutdown();
            }
        }
        #endregion

        #region Event - btnMinimize_Click
        /// <summary>
        /// minimizing the application
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnMinimize_Click(object sender, RoutedEventArgs e)
        {
            // A bordered style is set before minimizing. OnStateChanged brings back the borderless
            // look once the window is maximized again, so these two places must change together.
            this.WindowStyle = System.Windows.WindowStyle.SingleBorderWindow;
            this.WindowState = System.Windows.WindowState.Minimized;
        }
        #endregion

        #region Event - OnStateChanged
        /// <summary>
        /// change the window state when maximize
        /// </summary>
        /// <param name="e"></param>
        protected override void OnStateChanged(EventArgs e)
        {
            if (this.WindowState == System.Windows.WindowState.Maximized)
            {
                this.WindowStyle = System.Windows.WindowStyle.None;
            }
        }
        #endregion

        #endregion

        #region methods
        /// <summary>
        /// Showing management level copy rights with following properties
        /// </summary>
        /// <param name="ShowInfo">true - when management level pages are called otherwise false</param>
        public void ShowHideCopyrightInfo(bool ShowInfo)
        {
            // The user name is Hidden and not Collapsed, so it keeps its space in the bottom bar
            // while the other labels collapse.
            lblUserName.Visibility = ShowInfo ? System.Windows.Visibility.Visible : System.Windows.Visibility.Hidden;
            lblWelcome.Visibility = ShowInfo ? System.Windows.Visibility.Visible : System.Windows.Visibility.Collapsed;
            lblCopyright.Visibility = ShowInfo ? System.Windows.Visibility.Visible : System.Windows.Visibility.Collapsed;
        }
        #region Method - ReturnNavFrame
        /// <summary>
        ///  Returns Navigation Base Class
        /// </summary>
        /// <param name="FrameName"></param>
        /// <returns></returns>
        private Frame ReturnNavFrame(string FrameName)
        {
            // The lookup goes through the application's main window, not this instance. It gives
            // null when there is no main window or the name is not a Frame, and LoadPages and
            // LoadMenu use the result without a null check.
            Window MainWindow = App.Current.MainWindow;
            Frame navFrame = null;
            if (MainWindow != null)
            {
                navFrame = MainWindow.FindName(FrameName) as Frame;
            }
            return navFrame;
        }
        #endregion
        #region Method - frmContent_Navigating
        /// <summary>
        /// Animation for Window while moving from one page/form to another
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void frame_Navigating(object sender, NavigatingCancelEventArgs e)
        {
            if (this.Content != null && !_allowDirectNavigation)
            {
                //cancel the current nav request...
                e.Cancel = true;
                //get ready for the next nav - this will be used 
                //in a bit...
                _navArgs = e;

                _oldHeight = FrmAppWindow.ActualHeight;

                //now fade the content out...
                DoubleAnimation animation = new DoubleAnimation();
                animation.From = 1;
                animation.To = 0;
                animation.Duration = _duration;
                animation.Completed += SlideCompleted;
                FrmAppWindow.BeginAnimation(DockPanel.OpacityProperty, animation);
            }
            _allowDirectNavigation = false;
        }
        #endregion
        #region Method - SlideCompleted
        /// <summary>
        /// On Slide Completion of ConetntPage and do the rest of the navigation
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void SlideCompleted(object sender, EventArgs e)
        {
            // Lets the replayed navigation below pass through frame_Navigating once. That handler
            // clears the flag again, so the next navigation fades too.
            _allowDirectNavigation = true;

            // Replays the cancelled request in the same mode. A New navigation carries either a
            // Uri or a content object, never both, so Uri is checked first.
            switch (_navArgs.NavigationMode)
            {
                case NavigationMode.New:
                    if (_navArgs.Uri == null)
                        FrmAppWindow.Navigate(_navArgs.Content);
                    else
                        FrmAppWindow.Navigate(_navArgs.Uri);
                    break;
                case NavigationMode.Back:
                    FrmAppWindow.GoBack();
                    break;
                case NavigationMode.Forward:
                    FrmAppWindow.GoForward();
                    break;
                case NavigationMode.Refresh:
                    FrmAppWindow.Refresh();
                    break;
            }

            // Loaded priority queues the fade-in behind layout of the new page, so the new content
            // fades in instead of appearing at full opacity.
            this.Dispatcher.BeginInvoke(DispatcherPriority.Loaded,
             new ThreadStart(() =>
             {
                 //now fade the content back in...
                 DoubleAnimation animation = new DoubleAnimation();
                 animation.From = 0;
                 animation.To = 1;
                 animation.Duration = _duration;
                 FrmAppWindow.BeginAnimation(DockPanel.OpacityProperty, animation);

             }));
        }
        #endregion
        #region Method - frmContent_Navigated
        /// <summary>
        /// Navigated method called at the end
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void frmContent_Navigated(object sender, NavigationEventArgs e)
        {
            
        }
        #endregion
        #region Method - LoadPages
        

        /// <summary>
        /// Loading pages with menu
        /// </summary>
        /// <param name="PageName">Page to be open in content window</param>
        /// <param name="ActiveMenu">Name of the menu to be active</param>
        public void LoadPages(Page PageName, string ActiveMenu)
        {
            var frame = this.ReturnNavFrame("FrmAppWindow");
            frame.Navigate(PageName); //master page content
            LoadMenu(ActiveMenu);
        }
        #endregion
        #region Method - LoadMenu
        /// <summary>
        /// Loading menu withactive menu option
        /// </summary>
        /// <param name="ActiveMenu">name of the menu to be active</param>
        public void LoadMenu(string ActiveMenu)
        {
            var navMenu = this.ReturnNavFrame("frmMenu");
            //if ActiveMenu does not have any values the menu is cleared
            if (string.IsNullOrEmpty(ActiveMenu))
            {
                // Navigating to null empties the menu frame, as for the login page.
                navMenu.Navigate(null);
            }
            else
            {
                //show specific menu
                navMenu.Navigate(new Menu(ActiveMenu));
            }
        }
        #endregion

        #region Method - UpdateCustomerName
        /// <summary>
        /// Updating the customer name and used to be there in all pages
        /// </summary>
        public void UpdateCustomerName()
        {
            // The fallback text is shown when nobody is signed in.
            lblUserName.Text = AppSession.CurrentUser != null ? AppSession.CurrentUser.FirstName + " " + AppSession.CurrentUser.LastName : "- PrideRa";
        }
        
        #endregion
        #endregion
    }
}
