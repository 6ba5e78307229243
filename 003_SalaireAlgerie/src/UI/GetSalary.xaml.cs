using SalaireAlgerie.UI.Common;
using System.Windows;

namespace SalaireAlgerie.UI
{
    /// <summary>
    /// Logique d'interaction pour GetSalary.xaml: shows the selected payslip, read-only.
    /// </summary>
    public partial class GetSalary : Window
    {
        public GetSalary()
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
