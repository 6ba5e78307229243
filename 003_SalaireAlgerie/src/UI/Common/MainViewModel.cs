/*
 * Holds the single shared MainViewModel. It wires the database repositories and a SalaryDoc into
 * the MainWindowViewModel that views reach through its ViewModel property. Windows call
 * GetInstance, so they all share one set of repositories and one selection state.
 */
using SalaireAlgerie.Business;
using SalaireAlgerie.Infrastructure;
using System.Runtime.CompilerServices;

namespace SalaireAlgerie.UI.Common
{
    class MainViewModel : ViewModel
    {
	
        public MainWindowViewModel ViewModel{ get; set; }
		
	

    
        /// <summary>
        /// Private, so GetInstance is the only way to create one. A single DBRepo supplies all five
        /// repositories, which go to the window view model together with a new SalaryDoc.
        /// </summary>
        private MainViewModel()
        {
            DBRepo dBRepo = new DBRepo();
            employeeRepository = dBRepo.employeeRepository;
            salaryRepository = dBRepo.salaryRepository;
            monthRepository = dBRepo.monthRepository;
            creditRepository = dBRepo.creditRepository;
            debitRepository = dBRepo.debitRepository;
            SalaryDoc salaryDoc = new SalaryDoc();
            this.ViewModel = new MainWindowViewModel(this.employeeRepository, this.salaryRepository, this.monthRepository, this.creditRepository, this.debitRepository, salaryDoc);
        }

       private static MainViewModel mainViewModelInstance;
        private IRepository<Employee> employeeRepository;
        private IRepository<Salary> salaryRepository;
        private IRepository<Month> monthRepository;
        private IRepository<Credit> creditRepository;
        private IRepository<Debit> debitRepository;

        public static MainViewModel GetInstance()
        {
            if(mainViewModelInstance == null)
            {
                mainViewModelInstance = new MainViewModel();
               
            }

            return mainViewModelInstance;
        }
    }
}
