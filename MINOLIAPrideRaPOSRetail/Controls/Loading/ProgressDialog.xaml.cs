using System;
using System.ComponentModel;
using System.Windows;

namespace MINOLIA.PrideRa.POSRetail.Controls.Loading
{
    /// <summary>
    /// A modal "loading" window that stays open while an operation runs in the background.
    /// </summary>
    public partial class ProgressDialog : Window
    {
        public ProgressDialog()
        {
            InitializeComponent();
        }

        public static ProgressDialogResult Execute(Window owner, string label, Action<BackgroundWorker> operation)
        {
            return Execute(owner, label, (worker, e) => operation(worker));
        }

        /// <summary>
        /// Runs the operation on a background worker and returns once it has ended; an exception
        /// it throws is handed back in the result.
        /// </summary>
        public static ProgressDialogResult Execute(Window owner, string label, Action<BackgroundWorker, DoWorkEventArgs> operation)
        {
            ProgressDialog dialog = new ProgressDialog();
            if (owner != null && owner.IsVisible)
                dialog.Owner = owner;
            if (!string.IsNullOrEmpty(label))
                dialog.txtLabel.Text = label;

            ProgressDialogResult result = new ProgressDialogResult();
            BackgroundWorker worker = new BackgroundWorker();
            worker.DoWork += (sender, e) => operation(worker, e);
            worker.RunWorkerCompleted += (sender, e) =>
            {
                result.Error = e.Error;
                dialog.Close();
            };
            dialog.Loaded += (sender, e) => worker.RunWorkerAsync();
            dialog.ShowDialog();
            return result;
        }
    }
}
