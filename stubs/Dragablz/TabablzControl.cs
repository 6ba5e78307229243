// Replacement for Dragablz, which NuGet does not serve here: TabablzControl is a plain WPF TabControl
// (its tabs cannot be dragged out), under the XAML namespace the main window uses.
using System.Windows.Controls;
using System.Windows.Markup;

[assembly: XmlnsDefinition("http://dragablz.net/winfx/xaml/dragablz", "Dragablz")]

namespace Dragablz
{
    public class TabablzControl : TabControl
    {
    }
}
