using System.Windows;
using System.Windows.Input;

namespace MINOLIA.PrideRa.POSRetail.Controls
{
    /// <summary>
    /// Asks one question and gives back the typed answer.
    /// </summary>
    public partial class UserPrompt : Window
    {
        public UserPrompt()
        {
            InitializeComponent();
            Loaded += (sender, e) => txtResponse.Focus();
        }

        /// <summary>
        /// The answer, or null when the cashier cancels.
        /// </summary>
        public static string Prompt(string question, string title, string defaultValue = "", InputType inputType = InputType.Text)
        {
            UserPrompt prompt = new UserPrompt { Title = title, Owner = Application.Current.MainWindow };
            prompt.lblQuestion.Text = question;
            prompt.txtResponse.Text = defaultValue;
            return prompt.ShowDialog() == true ? prompt.txtResponse.Text.Trim() : null;
        }

        private void btnOk_Click(object sender, RoutedEventArgs e)
        {
            DialogResult = true;
        }
    }
}
