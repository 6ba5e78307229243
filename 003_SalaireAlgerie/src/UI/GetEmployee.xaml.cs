/*
 * Window that shows the one employee passed to its constructor, with bindings aimed at itself, and
 * closes from its button.
 */
using SalaireAlgerie.Business;
using System.Windows;

namespace SalaireAlgerie.UI
{
    /// <summary>
    /// Logique d'interaction pour GetEmployee.xaml: shows the employee's fields, read-only.
    /// </summary>
    public partial class GetEmployee : Window
    {
        public Employee SelectedEmployee { get; set; }

        public GetEmployee(Employee selectedEmployee)
        {
            InitializeComponent();
            SelectedEmployee = selectedEmployee;
            // SelectedEmployee raises no change notice, so it is assigned before DataContext is
            // set and the bindings read it.
            this.DataContext = this;
        }

        private void CloseCommand(object sender, RoutedEventArgs e)
        {
            this.Close();
        }
    }
}
