/*
 * Window whose bindings use the shared MainViewModel. Closing it clears the selected salary,
 * except when it closes through Save.
 */
using SalaireAlgerie.UI.Common;
using System;
using System.Windows;
using System.Windows.Controls;

namespace SalaireAlgerie.UI
{
    /// <summary>
    /// Logique d'interaction pour GetBaseSalary.xaml
    /// </summary>
    public partial class GetBaseSalary : Window
    {
        public GetBaseSalary()
        {
            InitializeComponent();
            Closed += Close;
            this.DataContext = MainViewModel.GetInstance();
        }
        /// <summary>
        /// The Closed handler is detached first, so SelectedSalary stays set after a save.
        /// </summary>
        private void Save(object sender, EventArgs e)
        {

            Closed -= Close;
            Close();
        }
        private void Close(object sender, EventArgs e){
            MainViewModel.GetInstance().ViewModel.SelectedSalary = null;
        }
        /// <summary>
        /// Calls Window.Close, so the Closed handler runs and clears the selection.
        /// </summary>
        private void CloseCommand(object sender, RoutedEventArgs e)
        {
            this.Close();
        }
    }
}
