/*
 * Main shell window that shows pages in the FrmAppWindow frame, a menu in the frmMenu frame, and a
 * clock that is refreshed every second. Callers show a page through LoadPages, which navigates the
 * content frame and then loads or clears the menu. Each navigation of the content frame is
 * cancelled on its first attempt and stored. After a fade-out it is replayed, and a flag lets the
 * replay pass. The frame then fades back in. The window also confirms before closing, toggles its
 * border style around minimizing, and shows the logged-in user's name.
 */
using System;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;
using System.Windows.Navigation;
using System.Windows.Threading;
using MINOLIA.PrideRa.POSFB.Constants;
using MINOLIA.PrideRa.POSFB.Helpers;
using MINOLIA.PrideRa.POSFB.Pages;
using System.Printing;
using MINOLIA.PrideRa.POSFB.Printing;

namespace MINOLIA.PrideRa.POSFB
{
    /// <summary>
    /// Interaction logic for MasterWindow.xaml
    /// </summary>
    public partial class MasterWindow : Window
    {
        #region Private Members
        /// <summary>
        /// Set only by SlideCompleted just before it replays a cancelled navigation, so that replay
        /// is let through; frame_Navigating clears it again afterwards, so the next navigation is
        /// animated too.
        /// </summary>
        private bool _allowDirectNavigation;
        /// <summary>
        /// Holds the cancelled navigation until the fade-out finishes; SlideCompleted reads its
        /// mode, Uri and Content to repeat it.
        /// </summary>
        private NavigatingCancelEventArgs _navArgs;
        private double _oldHeight;
        /// <summary>
        /// Used as the length of both the fade-out and the fade-in.
        /// </summary>
        private Duration _duration = new Duration(TimeSpan.FromMilliseconds(200));
        #endregion

        #region Ctors
        public MasterWindow()
        {
            InitializeComponent();
            StartTimer();
        }

        #endregion

        #region Private Methods
        private void StartTimer()
        {
            // Created on the UI thread, so Tick runs there and may set lblTimer directly.
            DispatcherTimer dispatcherTimer = new DispatcherTimer();
            dispatcherTimer.Tick += new EventHandler(dispatcherTimer_Tick);
            dispatcherTimer.Interval = new TimeSpan(0, 0, 1);
            dispatcherTimer.Start();
        }

        void dispatcherTimer_Tick(object sender, EventArgs e)
        {
            // Day and short month name, then a 12-hour time with seconds and the AM/PM designator.
            lblTimer.Text = DateTime.Now.ToString("dd MMM hh:mm ss tt");
        }
        #endregion

        #region Events
        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            // An empty menu name makes LoadMenu clear the menu frame, so the login page appears
            // without a menu.
            LoadPages(new Login(), string.Empty);
        }

        private void btnClose_Click(object sender, RoutedEventArgs e)
        {
            if (App.ConfirmationDialog("Do you want to close the application?", "Exit Confirmation"))
            {
                // The pole display is cleared only when the user confirms; declining leaves the
                // application running.
                PoleDisplayHelper.ClearDisplay();
                Application.Current.Shutdown();
            }
        }

        private void btnMinimize_Click(object sender, RoutedEventArgs e)
        {
            // The window runs borderless; a bordered style is set before minimizing, and
            // OnStateChanged brings back the borderless style only when the window returns to
            // maximized.
            WindowStyle = System.Windows.WindowStyle.SingleBorderWindow;
            WindowState = System.Windows.WindowState.Minimized;
        }

        protected override void OnStateChanged(EventArgs e)
        {
            if (WindowState == System.Windows.WindowState.Maximized)
            {
                WindowStyle = System.Windows.WindowStyle.None;
            }
        }

        public void ShowHideCopyrightInfo(bool ShowInfo)
        {
            // The user name uses Hidden, so it keeps its layout space while not shown; the other
            // two use Collapsed and give up their space.
            lblUserName.Visibility = ShowInfo ? System.Windows.Visibility.Visible : System.Windows.Visibility.Hidden;
            lblWelcome.Visibility = ShowInfo ? System.Windows.Visibility.Visible : System.Windows.Visibility.Collapsed;
            lblCopyright.Visibility = ShowInfo ? System.Windows.Visibility.Visible : System.Windows.Visibility.Collapsed;
        }
        #endregion

        #region FrameWork Methods
        private Frame ReturnNavFrame(string FrameName)
        {
            // Searches the application's main window, not this instance; returns null when there
            // is no main window, no element of that name, or the element isn't a Frame.
            var window = Application.Current.MainWindow;
            Frame frame = null;

            if (window != null)
                frame = window.FindName(FrameName) as Frame;

            return frame;
        }

        private void frame_Navigating(object sender, NavigatingCancelEventArgs e)
        {
            // While a replay is running, _allowDirectNavigation is true, so this branch is skipped
            // and the flag is cleared below, ready for the next navigation.
            if (this.Content != null && !_allowDirectNavigation)
            {
                e.Cancel = true;
                _navArgs = e;
                _oldHeight = FrmAppWindow.ActualHeight;


                // Animate Frame hiding
                DoubleAnimation OpacityAnimation = new DoubleAnimation();
                OpacityAnimation.From = 1.0;
                OpacityAnimation.To = 0.0;
                OpacityAnimation.Duration = _duration;
                OpacityAnimation.Completed += new EventHandler(SlideCompleted);
                // Completed fires once the frame is fully transparent, after 200 ms, and
                // SlideCompleted then repeats the navigation.
                FrmAppWindow.BeginAnimation(Window.OpacityProperty, OpacityAnimation);
            }

            _allowDirectNavigation = false;
        }

        private void SlideCompleted(object sender, EventArgs e)
        {
            _allowDirectNavigation = true;
            // A new navigation is repeated with its Uri if it had one, otherwise with its content
            // object; modes not listed here are not repeated.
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


            // Animate Frame Showing
            this.Dispatcher.BeginInvoke(DispatcherPriority.Loaded, new ThreadStart(delegate
            {
                // Queued at Loaded priority, so the fade-in runs after the dispatcher has handled
                // the work of higher priority that the navigation queued.
                DoubleAnimation OpacityAnimation = new DoubleAnimation();
                OpacityAnimation.From = 0.0;
                OpacityAnimation.To = 1;
                OpacityAnimation.Duration = _duration;
                FrmAppWindow.BeginAnimation(Window.OpacityProperty, OpacityAnimation);
            }));
        }

        private void frmContent_Navigated(object sender, NavigationEventArgs e)
        {

        }

        #endregion

        #region Public Methods

        public void LoadPages(Page PageName, string ActiveMenu)
        {
            // Assumes the main window holds a Frame named FrmAppWindow; Navigate is called on the
            // result without a null check.
            Frame frmContent = ReturnNavFrame("FrmAppWindow");
            frmContent.Navigate(PageName);
            LoadMenu(ActiveMenu);
        }

        public void LoadMenu(string ActiveMenu)
        {
            Frame frmMenuContent = ReturnNavFrame("frmMenu");

            // Null or empty clears the menu frame; any other value builds a new Menu on each call.
            if (string.IsNullOrEmpty(ActiveMenu))
            {
                frmMenuContent.Navigate(null);
            }
            else
            {
                frmMenuContent.Navigate(new Menu(ActiveMenu));
            }
        }

        public void UpdateCustomerName()
        {
            // Shows the current user's first and last name, or a fixed label when no user is
            // logged in.
            lblUserName.Text = AppSession.CurrentUser != null ? AppSession.CurrentUser.FirstName + " " + AppSession.CurrentUser.LastName : "- PrideRa";
        }

        #endregion
    }
}
