/*
 * Window that puts the text passed to its constructor into its Message element and closes from its
 * button.
 */
using System.Windows;

namespace SalaireAlgerie.UI
{
    /// <summary>
    /// Logique d'interaction pour MessageBoxInfos.xaml
    /// </summary>
    public partial class MessageBoxInfos : Window
    {
        public MessageBoxInfos(string message)
        {
            InitializeComponent();
            this.Message.Text = message;
        }

        private void CloseCommand(object sender, RoutedEventArgs e)
        {
            this.Close();
        }
    }
}
