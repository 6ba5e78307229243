using System.Windows;

namespace SalaireAlgerie
{
    /// <summary>
    /// The program's start: opens MainWindow.
    /// </summary>
    public partial class App : Application
    {
    }
}
