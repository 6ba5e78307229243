/*
 * Window for editing the selected salary, bound to the shared main view model. Closing it any way
 * except Save clears the selected salary; Save detaches that handler first so the selection
 * survives. The credit and debit editors open as modal dialogs.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using SalaireAlgerie.Business;
using SalaireAlgerie.UI.Common;

namespace SalaireAlgerie.UI
{
    public partial class EditSalary : Window
    {
        public EditSalary()
        {
            this.InitializeComponent();
            this.Closed += _Closed;
            this.DataContext = MainViewModel.GetInstance();
        }

        private void _Closed(object sender, EventArgs e)
        {
            MainViewModel.GetInstance().ViewModel.SelectedSalary = null;
        }

        private void Save(object sender, EventArgs e)
        {
            // Unsubscribing before Close keeps _Closed from running, so SelectedSalary is not
            // reset to null.
            this.Closed -= _Closed;
            Close();
        }

        private void EditCreditsCommand(object sender, RoutedEventArgs e)
        {
            EditCredits wnd = new EditCredits();
            wnd.ShowDialog();
        }

        private void EditDebitsCommand(object sender, RoutedEventArgs e)
        {
            EditDebits wnd = new EditDebits();
            wnd.ShowDialog();
        }

        private void CloseCommand(object sender, RoutedEventArgs e)
        {
            Close();
        }
    }
}
