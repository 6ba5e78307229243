using System.Windows;

namespace SalaireAlgerie.UI
{
    /// <summary>
    /// Logique d'interaction pour MessageBoxConfirmeDeleteEmployee.xaml: ShowDialog returns true only
    /// for Oui; Non and the close button return false.
    /// </summary>
    public partial class MessageBoxConfirmeDeleteEmployee : Window
    {
        public MessageBoxConfirmeDeleteEmployee()
        {
            InitializeComponent();
        }

        private void YesCommand(object sender, RoutedEventArgs e)
        {
            this.DialogResult = true;
        }
    }
}
