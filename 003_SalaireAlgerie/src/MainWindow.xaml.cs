/*
 * Sets up log4net, fills the month and year pickers from enums and binds the main window to the
 * shared view model from MainViewModel.GetInstance(). User settings are saved when the window
 * closes.
 */
using log4net;
using log4net.Config;
using SalaireAlgerie.Business;
using System;
using System.Reflection;
using System.Windows;
using System.Windows.Controls;

namespace SalaireAlgerie
{
	public partial class MainWindow : Window
	{
		/// <summary>
		/// One logger for the class, named after its declaring type.
		/// </summary>
		public static readonly ILog log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

		public MainWindow()
		{
			// Loads log4net settings from the application configuration; it runs before the first
			// log call so that message uses them.
			XmlConfigurator.Configure();
			InitializeComponent();
			log.Info("application intialized");

			// Filled before the data context is set, so the bound selected indexes find their items.
			this.Month.ItemsSource = Enum.GetValues(typeof(MonthEnum));
			this.Year.ItemsSource = Enum.GetValues(typeof(YearEnum));

			this.DataContext = UI.Common.MainViewModel.GetInstance();

			this.Closed += _Closed;
		}

		private void _Closed(object sender, EventArgs e)
		{
			// Persists user-scoped settings changed during the session.
			Properties.Settings.Default.Save();
		}

		private void TabablzControl_SelectionChanged(object sender, SelectionChangedEventArgs e)
		{

		}
	}
}
