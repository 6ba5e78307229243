using SalaireAlgerie.UI.Common;
using System.Windows;

namespace SalaireAlgerie.UI
{
    /// <summary>
    /// Logique d'interaction pour EditCredits.xaml: the credits of the selected payslip, each stored or
    /// deleted at once by the main view model's commands.
    /// </summary>
    public partial class EditCredits : Window
    {
        public EditCredits()
        {
            InitializeComponent();
            this.DataContext = MainViewModel.GetInstance();
        }

        private void CloseCommand(object sender, RoutedEventArgs e)
        {
            this.Close();
        }
    }
}
