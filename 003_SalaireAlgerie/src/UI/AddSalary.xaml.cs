using SalaireAlgerie.UI.Common;
using System.Collections.ObjectModel;
using System.Windows;

namespace SalaireAlgerie.UI
{
    /// <summary>
    /// Logique d'interaction pour AddSalary.xaml: lists the draft payslips of the month; Enregistrer
    /// stores them, Fermer stores nothing.
    /// </summary>
    public partial class AddSalary : Window
    {
        public ObservableCollection<SalaryContainer> Salaries { get; set; }

        public AddSalary(ObservableCollection<SalaryContainer> salaries)
        {
            InitializeComponent();
            Salaries = salaries;
            this.DataContext = this;
        }

        private void Save(object sender, RoutedEventArgs e)
        {
            var viewModel = MainViewModel.GetInstance().ViewModel;
            // The month first: the salary refers to it by its id.
            foreach (var draft in Salaries)
            {
                viewModel._monthRepository.Create(draft.month);
                viewModel._salaryRepository.Create(draft.salary);
            }
            this.Close();
        }

        private void CloseCommand(object sender, RoutedEventArgs e)
        {
            this.Close();
        }
    }
}
