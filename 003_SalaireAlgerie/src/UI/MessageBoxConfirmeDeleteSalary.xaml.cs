using System.Windows;

namespace SalaireAlgerie.UI
{
    /// <summary>
    /// Logique d'interaction pour MessageBoxConfirmeDeleteSalary.xaml: ShowDialog returns true only
    /// for Oui; Non and the close button return false.
    /// </summary>
    public partial class MessageBoxConfirmeDeleteSalary : Window
    {
        public MessageBoxConfirmeDeleteSalary()
        {
            InitializeComponent();
        }

        private void YesCommand(object sender, RoutedEventArgs e)
        {
            this.DialogResult = true;
        }
    }
}
