/*
 * Acts as the main window's view model for a payroll screen: it keeps an employee list and a list
 * of salary entries for one selected month and year, and turns user commands into repository
 * writes followed by a reload. Each salary entry is built from linked records: a Month tied to an
 * employee, the Salary whose MonthId points at it, and the Credits and Debits with the same
 * MonthId. Editing dialogs work on SelectedSalary, which is written back only when it is still
 * non-null after the dialog closes. The credit and debit commands act on that same SelectedSalary
 * while a dialog is open. After a change, Sync_ui_with_repository rebuilds both collections from
 * the repositories, and NotifyClient raises the property notices the bindings depend on.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System;
using SalaireAlgerie.Business;
using SalaireAlgerie.UI.Common;
using Microsoft.Win32;
using WPFFolderBrowser;
using System.Drawing.Printing;
using System.IO;

namespace SalaireAlgerie.UI
{
    /// <summary>
    /// Gets Notify from ViewModel; user actions arrive through the Command properties built in the
    /// constructor.
    /// </summary>
    class MainWindowViewModel : ViewModel
    {
        /// <summary>
        /// Repositories come in through the constructor, and lookups re-query Get() or GetById each
        /// time, so nothing is cached besides the two collections.
        /// </summary>
        public IRepository<Salary> _salaryRepository;
        public IRepository<Month> _monthRepository;
        public IRepository<Credit> _creditRepository;
        public IRepository<Debit> _debitRepository;

        /// <summary>
        /// Zero-based month index, compared with Month.month; the constructor can replace this
        /// default with the current month minus one, so March gives 2.
        /// </summary>
        private int selectedMonth = (int)MonthEnum.AVRL;
        /// <summary>
        /// Year kept as an offset rather than a calendar year: the constructor sets it to the
        /// current year minus 2019 when that is 0 to 3, otherwise it stays 0.
        /// </summary>
        private int selectedYear;

        /// <summary>
        /// Backing list for salaries; in this class only the constructor assigns it, and
        /// Sync_ui_with_repository clears and refills the same instance so bound views follow the
        /// changes.
        /// </summary>
        public ObservableCollection<SalaryContainer> _salaries;

        public IRepository<Employee> _employeeRepository;
        /// <summary>
        /// Backing list for Employees, refilled in place the same way as _salaries.
        /// </summary>
        public ObservableCollection<EmployeeContainer> _employees;



        /// <summary>
        /// Document writer, called only from GetSalaryDoc.
        /// </summary>
        public ISalaryDoc _salaryDoc;




        /// <summary>
        /// Entry buffers for a new credit or debit: AddCredit and AddDebit copy Label, Value and
        /// Quantity from them, then reset them to blank with quantity 1.
        /// </summary>
        public Credit SelectedCredit { get; set; }
        public Debit SelectedDebit { get; set; }

        /// <summary>
        /// Each assignment reloads both lists for the chosen period; the constructor writes the
        /// backing fields instead, because the reload needs the repositories, commands and
        /// collections it sets up later.
        /// </summary>
        public int SelectedMonth
        {
            get
            {
                return selectedMonth;
            }
            set
            {
                selectedMonth = value;
                Sync_ui_with_repository();
            }
        }

        /// <summary>
        /// Reloads on change like SelectedMonth; the value is the year offset described at
        /// selectedYear.
        /// </summary>
        public int SelectedYear
        {
            get
            {
                return selectedYear;
            }
            set
            {
                selectedYear = value;
                Sync_ui_with_repository();
            }
        }

        /// <summary>
        /// The lower-case name is matched by the string passed to Notify in NotifyClient, so
        /// renaming one requires renaming the other.
        /// </summary>
        public ObservableCollection<SalaryContainer> salaries
        {
            get
            {
                return _salaries;
            }
        }

        /// <summary>
        /// Holds a detached working copy during GetBaseSalary and EditSalary, and is the target of
        /// CalculateBaseSalary and the credit and debit methods, which all require it to be set.
        /// </summary>
        public SalaryContainer SelectedSalary { get; set; }


        public Command AddSalaryCommand { get; set; }
        public Command GetSalaryCommand { get; set; }
        public Command GetBaseSalaryCommand { get; set; }

        public Command EditSalaryCommand { get; set; }
        public Command DeleteSalaryCommand { get; set; }

        public Command GetSalaryDocCommand { get; set; }

        public Command CalculateBaseSalaryCommand { get; set; }

        public Command AddCreditCommand { get; set; }
        public Command DeleteCreditCommand { get; set; }

        public Command AddDebitCommand { get; set; }
        public Command DeleteDebitCommand { get; set; }



        /// <summary>
        /// Offers one new salary entry for each employee without one in the selected period and
        /// opens AddSalary with them, or tells the user every employee already has one.
        /// </summary>
        private void AddSalary(object parameter)
        {
            ObservableCollection<SalaryContainer> setOfSalaries = new ObservableCollection<SalaryContainer>();
            Month month = null;
            foreach (Employee em in _employeeRepository.Get().AsQueryable())
            {
                // An employee is a candidate only if no Month record exists for the selected month
                // and year; one who already has a record is skipped.
                if (_monthRepository.Get().AsQueryable().FirstOrDefault(m => m.EmployeeId == em.Id && m.month == SelectedMonth && m.year == SelectedYear) == null)
                {
                    // 22 fills the slot that EditSalary copies from Jours_ouvrables; nothing in
                    // this method stores the new Month or Salary in a repository.
                    month = new Month(selectedMonth, SelectedYear, 22, em.Id);

                    ObservableCollection<CreditContainer> _selectedCre = new ObservableCollection<CreditContainer>();
                    ObservableCollection<DebitContainer> _selectedDeb = new ObservableCollection<DebitContainer>();
                    // Starting pay comes from the SalaireDeBase setting and
                    // Parameters.PRIME_DE_PANIER, with empty credit and debit lists.
                    setOfSalaries.Add(new SalaryContainer(em, new Salary(Properties.Settings.Default.SalaireDeBase, Parameters.PRIME_DE_PANIER, month.Id), month, _selectedCre, _selectedDeb, AddSalaryCommand, GetSalaryCommand, GetBaseSalaryCommand, EditSalaryCommand, DeleteSalaryCommand, GetSalaryDocCommand));
                }
            }


            if (setOfSalaries.Count() == 0)
            {
                MessageBoxInfos mb = new MessageBoxInfos("Tous les employes ont des bulltins de salaire pour ce mois");
                mb.ShowDialog();
            }
            else
            {
                AddSalary a = new AddSalary(setOfSalaries);
                a.ShowDialog();
            }
            // The reload runs in both branches and picks up whatever the dialog stored.
            Sync_ui_with_repository();
        }

        private void GetSalary(object parameter)
        {
            // An Id with no match leaves SelectedSalary null.
            SelectedSalary = salaries.AsQueryable().FirstOrDefault(x => x.Id == (string)parameter);

            GetSalary gs = new GetSalary();
            gs.ShowDialog();
        }

        private void GetBaseSalary(object parameter)
        {
            // The parameter must be the Id of a listed salary, because the lookup result is used
            // right away.
            SalaryContainer salary = salaries.AsQueryable().FirstOrDefault(x => x.Id == (string)parameter);
            // The working copy is a new Salary with the same base, premium and MonthId, sharing
            // month, credits and debits, with no commands, so the dialog's edits reach the stored
            // salary only through the write-back below.
            SelectedSalary = new SalaryContainer(salary.employee, new Salary(salary.salary.SalaireDeBase, salary.salary.BasketPremium, salary.salary.MonthId), salary.month, salary.credits, salary.debits, null, null, null, null, null, null);

            GetBaseSalary gbs = new GetBaseSalary();
            gbs.ShowDialog();
            // Only SalaireDeBase is copied back, and only when SelectedSalary is still non-null
            // after the dialog.
            if (SelectedSalary != null)
            {
                salary.salary.SalaireDeBase = SelectedSalary.salary.SalaireDeBase;
                _salaryRepository.Update(salary.salary);
                Sync_ui_with_repository();
            }
        }

        private void CalculateBaseSalary(object parameter)
        {
            decimal desired = SelectedSalary.salary.NetApayer;
            decimal save = SelectedSalary.salary.SalaireDeBase;
            SelectedSalary.salary.SalaireDeBase = 0;
            int count = 0;
            // Searches upward from 0 in steps of 1 for the first whole base whose net comes within
            // 0.01 of the starting NetApayer: with a target of 30000 it stops at the first base
            // where getNetAPayer returns at least 29999.99, so the result is rounded up to a whole
            // unit.
            while (desired - SelectedSalary.salary.getNetAPayer(SelectedSalary.month) > 0.01m)
            {
                SelectedSalary.salary.SalaireDeBase++;
                count++;
                // The check runs after the increment, so the search gives up after 5,000,001
                // steps, restores the saved base and asks the user to check the input, which ends
                // a net that never reaches the target.
                if (count > 5000000)
                {
                    MessageBoxInfos m = new MessageBoxInfos("Erreur veuillez svp vérifier les valeurs saisies");
                    m.ShowDialog();
                    SelectedSalary.salary.SalaireDeBase = save;
                    break;
                }
            }
            NotifyClient("Calculate Base Salary");
        }

        private void EditSalary(object parameter)
        {
            // Blank buffers with quantity 1, ready for the credit and debit fields of the dialog.
            SelectedCredit = new Credit("", 0, 1, "");
            SelectedDebit = new Debit("", 0, 1, "");


            SalaryContainer _salary = salaries.AsQueryable().FirstOrDefault(x => x.Id == (string)parameter);


            // Month and Salary are copied, so edits to base salary and Jours_ouvrables stay off
            // the stored objects until confirmed; credits and debits stay shared, and the copy
            // keeps the original MonthId, so AddCredit and AddDebit during the dialog store
            // records linked to the real month at once.
            Month _month = new Month(_salary.month.month, _salary.month.year, _salary.month.Jours_ouvrables, _salary.month.EmployeeId);
            Salary _salaryCopy = new Salary(_salary.salary.SalaireDeBase, _salary.salary.BasketPremium, _salary.salary.MonthId);

            List<Credit> _creditList = new List<Credit>();
            foreach (var _creditContainer in _salary.credits)
            {
                _creditList.Add(_creditContainer.credit);
            }

            List<Debit> _debitList = new List<Debit>();
            foreach (var _debitContainer in _salary.debits)
            {
                _debitList.Add(_debitContainer.debit);
            }

            // Computes the copy's net to pay from the current credits and debits before the dialog
            // shows it.
            _salaryCopy.getNetAPayer(_month, _creditList, _debitList);

            SelectedSalary = new SalaryContainer(_salary.employee, _salaryCopy, _month, _salary.credits, _salary.debits, null, null, null, null, null, null);


            EditSalary s = new EditSalary();
            s.ShowDialog();

            // The write-back covers only base salary and Jours_ouvrables; both repositories are
            // updated before the reload so it reads the new values.
            if (SelectedSalary != null)
            {
                _salary.salary.SalaireDeBase = SelectedSalary.salary.SalaireDeBase;
                _salary.month.Jours_ouvrables = SelectedSalary.month.Jours_ouvrables;

                _salaryRepository.Update(_salary.salary);
                _monthRepository.Update(_salary.month);




                Sync_ui_with_repository();
                NotifyClient("salary edited");
            }
        }

        private void DeleteSalary(object parameter)
        {
            MessageBoxConfirmeDeleteSalary mb = new MessageBoxConfirmeDeleteSalary();


            // Nothing is deleted unless the confirmation dialog returns true.
            if (mb.ShowDialog().Value)
            {
                SalaryContainer sal = salaries.AsQueryable().FirstOrDefault(x => x.Id == (string)parameter);

                Credit crd = null;
                // Takes the first remaining credit of that month, deletes it and queries again
                // until none is left, so no sequence is enumerated while items are deleted from
                // it.
                while ((crd = _creditRepository.Get().AsQueryable().FirstOrDefault(x => x.MonthId == sal.month.Id)) != null)
                    _creditRepository.Delete(crd);

                Debit debt = null;
                while ((debt = _debitRepository.Get().AsQueryable().FirstOrDefault(x => x.MonthId == sal.month.Id)) != null)
                    _debitRepository.Delete(debt);

                // Dependents go first, then the salary, then the Month they all point to.
                _salaryRepository.Delete(sal.salary);


                _monthRepository.Delete(sal.month);

                Sync_ui_with_repository();
                NotifyClient("salary delted");
            }
        }

        private void AddCredit(object parameter)
        {

            // The new credit copies the buffer's fields and is linked to the selected salary's
            // MonthId.
            Credit _credit = new Credit(SelectedCredit.Label, SelectedCredit.Value, SelectedCredit.Quantity, SelectedSalary.salary.MonthId);
            SelectedSalary.credits.Add(new CreditContainer(_credit, AddCreditCommand, DeleteCreditCommand));

            // A credit raises the net to pay by its value, as in Salary.getNetAPayer; for example,
            // net 40000 plus credit 500 gives 40500.
            SelectedSalary.salary.NetApayer += _credit.Value;

            _creditRepository.Create(_credit);
            // The total is rebuilt from all listed credits instead of adjusted, adding Value only:
            // entries of 500 and 1200 give Credits 1700.
            SelectedSalary.salary.Credits = 0;
            foreach (CreditContainer _creditContainer in SelectedSalary.credits)
            {
                SelectedSalary.salary.Credits += _creditContainer.credit.Value;
            }

            // Blank buffer for the next entry; the reload then replaces the salary list, while
            // SelectedSalary keeps its own object.
            SelectedCredit = new Credit("", 0, 1, "");
            Sync_ui_with_repository();
            NotifyClient("Credit Added");
        }

        private void DeleteCredit(object parameter)
        {
            CreditContainer _creditContainer = SelectedSalary.credits.AsQueryable().FirstOrDefault(c => c.Id == (string)parameter);
            // The stored record is looked up again; when it is already gone, the item only leaves
            // the list and neither total changes.
            Credit _credit = _creditRepository.Get().AsQueryable().FirstOrDefault(c => c.Id == _creditContainer.credit.Id);

            if (_credit != null)
            {
                // Undoes AddCredit: a 500 credit lowers both Credits and the net to pay by 500.
                SelectedSalary.salary.Credits -= _credit.Value;
                SelectedSalary.salary.NetApayer -= _credit.Value;
                _creditRepository.Delete(_credit);
            }
            // The container leaves the list whether or not a stored record was found.
            SelectedSalary.credits.Remove(_creditContainer);


            Sync_ui_with_repository();
            NotifyClient("Credit Added");
        }

        private void AddDebit(object parameter)
        {
            Debit _debit = new Debit(SelectedDebit.Label, SelectedDebit.Value, SelectedDebit.Quantity, SelectedSalary.salary.MonthId);
            SelectedSalary.debits.Add(new DebitContainer(_debit, AddDebitCommand, DeleteDebitCommand));

            // A debit lowers the net to pay by its value. This is the mirror of AddCredit.
            SelectedSalary.salary.NetApayer -= _debit.Value;

            _debitRepository.Create(_debit);
            // Debits is rebuilt as the sum of all listed debit values, the same way AddCredit
            // rebuilds Credits.
            SelectedSalary.salary.Debits = 0;
            foreach (DebitContainer _debitContainer in SelectedSalary.debits)
            {
                SelectedSalary.salary.Debits += _debitContainer.debit.Value;
            }

            SelectedDebit = new Debit("", 0, 1, "");
            Sync_ui_with_repository();
            NotifyClient("Debit Added");
        }

        private void DeleteDebit(object parameter)
        {
            DebitContainer _debitContainer = SelectedSalary.debits.AsQueryable().FirstOrDefault(d => d.Id == (string)parameter);
            // As in DeleteCredit, totals move only when the stored debit still exists.
            Debit _debit = _debitRepository.Get().AsQueryable().FirstOrDefault(d => d.Id == _debitContainer.debit.Id);

            if (_debit != null)
            {
                SelectedSalary.salary.Debits -= _debit.Value;
                // Removing a debit raises the net to pay by its value, the reverse of AddDebit.
                SelectedSalary.salary.NetApayer += _debit.Value;
                _debitRepository.Delete(_debit);
            }
            SelectedSalary.debits.Remove(_debitContainer);


            Sync_ui_with_repository();
            NotifyClient("debit Added");
        }

        public Employee SelectedEmployee { get; set; }

        public Command AddEmployeeCommand { get; set; }
        public Command GetEmployeeCommand { get; set; }
        public Command EditEmployeeCommand { get; set; }
        public Command DeleteEmployeeCommand { get; set; }
        public Command SearchEmployeeCommand { get; set; }



        public ObservableCollection<EmployeeContainer> Employees
        {
            get
            {
                return _employees;
            }
        }

        private void AddEmployee()
        {
            // With 10 or more stored employees nothing is created.
            if (_employeeRepository.Get().AsQueryable().Count() >= 10)
            {
                MessageBoxInfos m = new MessageBoxInfos("Vous ne pouvez ajouter que 10 employés");
                m.ShowDialog();
                return;
            }
            // Blank record with placeholder values, handed to the AddEmployee window.
            SelectedEmployee = new Employee(null, null, 0, new System.DateTime(1970, 1, 1), "", "", "", "", "", "", "");
            AddEmployee w = new AddEmployee(SelectedEmployee);
            w.ShowDialog();

            // Saved only when the dialog leaves both names non-null.
            if (SelectedEmployee.FirstName != null && SelectedEmployee.LastName != null)
            {
                _employeeRepository.Create(SelectedEmployee);
                Sync_ui_with_repository();
            }
        }

        private void GetEmployee(object parameter)
        {
            // No repository write follows this dialog.
            GetEmployee w = new GetEmployee(_employeeRepository.GetById((string)parameter));
            w.ShowDialog();
        }

        private void EditEmployee(object parameter)
        {
            Console.WriteLine("command edit Clicked : " + parameter);

            Employee _employee = _employeeRepository.GetById((string)parameter);
            EditEmployee w = new EditEmployee(_employee);
            w.ShowDialog();

            // Update runs after the dialog closes whatever its result, storing the same object
            // that was passed to the window.
            _employeeRepository.Update(_employee);
            Sync_ui_with_repository();
            NotifyClient("emloyee edited");
        }

        private void DeleteEmployee(object parameter)
        {
            Console.WriteLine("command delete Clicked : " + parameter);
            MessageBoxConfirmeDeleteEmployee m = new MessageBoxConfirmeDeleteEmployee();

            if (m.ShowDialog().Value)
            {
                Month _month = null;
                // Repeats until the employee has no Month left: each pass removes one month's
                // credits, debits and salary, then the month, so an employee with three months
                // goes through it three times before the employee record is deleted.
                while ((_month = _monthRepository.Get().AsQueryable().FirstOrDefault(x => x.EmployeeId == (string)parameter)) != null)
                {
                    Credit _credit = null;
                    while ((_credit = _creditRepository.Get().AsQueryable().FirstOrDefault(x => x.MonthId == _month.Id)) != null)
                        _creditRepository.Delete(_credit);
                    Debit _debit = null;
                    while ((_debit = _debitRepository.Get().AsQueryable().FirstOrDefault(x => x.MonthId == _month.Id)) != null)
                        _debitRepository.Delete(_debit);
                    Salary _salary = _salaryRepository.Get().AsQueryable().FirstOrDefault(x => x.MonthId == _month.Id);
                    _salaryRepository.Delete(_salary);


                    _monthRepository.Delete(_month);
                }

                _employeeRepository.Delete(_employeeRepository.GetById((string)parameter));
                Sync_ui_with_repository();
                NotifyClient("emloyee deleted");
            }
        }

        public ObservableCollection<EmployeeContainer> GetSearchResultsEmployee(object query)
        {
            // Matching ignores case because both sides are lowered, so a query of "AB" finds a
            // last name containing "ab" or "Ab".
            var queryText = ((string)query).ToLower();



            ObservableCollection<EmployeeContainer> _searchResult = new ObservableCollection<EmployeeContainer>(from e in Employees where ((e.employee.FirstName.ToLower().Contains(queryText) || (e.employee.LastName.ToLower().Contains(queryText))))
                                                                                                                select e);
            // Results are also shown as message boxes: one when nothing matches, otherwise one per
            // match, before the collection is returned.
            if (_searchResult.Count() <= 0)
            {
                MessageBox.Show("no Results");
            }
            foreach (var em in _searchResult)
            {
                MessageBox.Show("found " + em.employee.FirstName + " " + em.employee.LastName);
            }

            return _searchResult;
        }

        public Command ResetDefaultSettingsCommand { get; set; }
        public Command EditLogPathCommand { get; set; }
        public Command EditWorkPathCommand { get; set; }



        public MainWindowViewModel(IRepository<Employee> employeeRepository, IRepository<Salary> salaryRepository, IRepository<Month> monthRepository, IRepository<Credit> creditRepository, IRepository<Debit> debitRepository, ISalaryDoc salaryDoc)
        {
            // When the current year is 0 to 3 years past 2019, the period becomes the current
            // month, zero-based, with that year offset; otherwise the field defaults stay.
            if ((DateTime.Now.Year - 2019) >= 0 && (DateTime.Now.Year - 2019) <= 3)
            {
                selectedMonth = DateTime.Now.Month - 1;
                selectedYear = DateTime.Now.Year - 2019;
            }

            //create repositories
            MainWindow.log.Info("Creating repositories");
            _employeeRepository = employeeRepository;
            _salaryRepository = salaryRepository;
            _monthRepository = monthRepository;
            _creditRepository = creditRepository;
            _debitRepository = debitRepository;

            _salaryDoc = salaryDoc;


            // Commands are created before the first reload because Sync_ui_with_repository passes
            // them into every container it builds.
            AddEmployeeCommand = new Command(param => this.AddEmployee());
            GetEmployeeCommand = new Command(param => this.GetEmployee(param));
            EditEmployeeCommand = new Command(param => this.EditEmployee(param));
            DeleteEmployeeCommand = new Command(param => DeleteEmployee(param));
            SearchEmployeeCommand = new Command(param => GetSearchResultsEmployee(param));

            AddSalaryCommand = new Command(param => this.AddSalary(param));
            GetSalaryCommand = new Command(param => this.GetSalary(param));
            GetBaseSalaryCommand = new Command(param => this.GetBaseSalary(param));
            EditSalaryCommand = new Command(param => this.EditSalary(param));
            DeleteSalaryCommand = new Command(param => DeleteSalary(param));

            GetSalaryDocCommand = new Command(param => GetSalaryDoc(param));

            CalculateBaseSalaryCommand = new Command(param => CalculateBaseSalary(param));

            DeleteCreditCommand = new Command(param => DeleteCredit(param));
            AddCreditCommand = new Command(param => AddCredit(param));

            DeleteDebitCommand = new Command(param => DeleteDebit(param));
            AddDebitCommand = new Command(param => AddDebit(param));

            ResetDefaultSettingsCommand = new Command(param => ResetDefaultSettings(param));

            EditLogPathCommand = new Command(param => EditLogPath(param));
            EditWorkPathCommand = new Command(param => EditWorkPath(param));

            // The collections must exist before the reload below, which clears and fills them.
            _employees = new ObservableCollection<EmployeeContainer>();
            _salaries = new ObservableCollection<SalaryContainer>();


            //Load Datagrid
            MainWindow.log.Info("invoking Sync ui with repo");
            Sync_ui_with_repository();
            MainWindow.log.Info("Sync ui with repo end");
        }

        private void GetSalaryDoc(object parameter)
        {
            // The parameter must be the Id of a listed salary.
            SalaryContainer sal = salaries.AsQueryable().FirstOrDefault(x => x.Id == (string)parameter);
            PrinterSettings.StringCollection printers = PrinterSettings.InstalledPrinters;

            string defaut = "";
            // DefautPrinter is an index into the installed printers: with three printers and index
            // 1 the second name is picked, while an index of 3 or more, or a negative one, leaves
            // the name empty.
            if (Properties.Settings.Default.DefautPrinter < printers.Count)
            {
                int i = 0;
                foreach (string str in printers)
                {
                    if (i == Properties.Settings.Default.DefautPrinter)
                        defaut = str;
                    i++;
                }
            }

            // Print options come straight from the application settings.
            PrintSettings ps = new PrintSettings(Properties.Settings.Default.DisplayFileInWord, Properties.Settings.Default.Print, defaut, Properties.Settings.Default.NumberOfPrintCopies, Properties.Settings.Default.LogoHeader,
                                                 Properties.Settings.Default.LogoPage, Properties.Settings.Default.LogoPath, Properties.Settings.Default.WorkPath);

            // Credits and debits for the document are read again from the repositories by MonthId;
            // any nonzero result from printSalaryDoc is reported as a save failure.
            if (_salaryDoc.printSalaryDoc(sal.employee, sal.salary, sal.month, _creditRepository.Get().AsQueryable().Where(c => c.MonthId == sal.salary.MonthId).ToList(),
                                          _debitRepository.Get().AsQueryable().Where(c => c.MonthId == sal.salary.MonthId).ToList(),
                                          new CompanyInfos(Properties.Settings.Default.CompanyName, Properties.Settings.Default.CompanyLogo, Properties.Settings.Default.LongAddress, Properties.Settings.Default.ShortAddress, Properties.Settings.Default.NRC, Properties.Settings.Default.RCMebember, Properties.Settings.Default.Footer), ps) != 0)
            {
                MessageBoxInfos m = new MessageBoxInfos("Erreur de sauvgarde veuillez fermer l'application qui utilise le bulletin et ressayez");
                m.ShowDialog();
            }
        }

        private void EditLogPath(object parameter)
        {
            Console.WriteLine("open File Dialogue");
            OpenFileDialog fileD = new OpenFileDialog();
            // Only png, jpeg and jpg files are offered, and LogoPath changes only when the user
            // confirms.
            fileD.Filter = "Image files(*.png; *.jpeg;*.jpg)| *.png; *.jpeg;*.jpg";

            if (fileD.ShowDialog() == true)
            {
                Properties.Settings.Default.LogoPath = fileD.FileName;
            }
        }

        private void EditWorkPath(object parameter)
        {
            Console.WriteLine("open Directory Dialogue");
            WPFFolderBrowserDialog folderD = new WPFFolderBrowserDialog();

            if (folderD.ShowDialog() == true)
            {
                // WorkPath changes only on confirmation; FileName holds the chosen folder.
                Properties.Settings.Default.WorkPath = folderD.FileName;
            }
        }

        /// <summary>
        /// Restores fixed defaults for company details, document layout, printing, basket premium,
        /// window geometry and paths; settings not assigned here, such as SalaireDeBase and
        /// CompanyLogo, keep their values.
        /// </summary>
        private void ResetDefaultSettings(object parameter)
        {
            //company Infos
            Properties.Settings.Default.CompanyName = "SARL Northwind Labs";
            Properties.Settings.Default.LongAddress = "Alger Centre";
            Properties.Settings.Default.ShortAddress = "Alger";
            Properties.Settings.Default.NRC = "16/00-12345678";
            Properties.Settings.Default.RCMebember = "012345678";
            Properties.Settings.Default.Footer = "Copyright SALARIX Northwind Labs";


            //Word Template Settigns
            Properties.Settings.Default.LogoHeader = true;
            Properties.Settings.Default.LogoPage = true;
            Properties.Settings.Default.Template = 0;

            //printer settings
            Properties.Settings.Default.Print = true;
            Properties.Settings.Default.NumberOfPrintCopies = 1;
            Properties.Settings.Default.DisplayFileInWord = true;
            Properties.Settings.Default.DefautPrinter = 0;

            Properties.Settings.Default.Header = "SARL Northwind Labs";

            //parametres de salaire
            Properties.Settings.Default.BasketPremium = 300;

            //parametres appli
            Properties.Settings.Default.Height = 700;
            Properties.Settings.Default.Width = 1250;
            Properties.Settings.Default.Top = 10;
            Properties.Settings.Default.Left = 10;
            // Both paths are relative, so they resolve against the process's working directory.
            Properties.Settings.Default.LogoPath = ".\\logo.png";
            Properties.Settings.Default.WorkPath = ".\\Bulletin";

        }





        /// <summary>
        /// Raises change notices for both list properties and, where set, for SelectedSalary, its
        /// credits, SelectedCredit and SelectedDebit; the strings must match the bound property
        /// names.
        /// </summary>
        private void NotifyClient(string message)
        {
            Notify("Employees");
            Notify("salaries");
            if (SelectedSalary != null)
            {
                Notify("SelectedSalary");
                if (SelectedSalary.credits != null)
                {
                    Notify("credits");
                }
            }
            if (SelectedCredit != null)
                Notify("SelectedCredit");
            if (SelectedDebit != null)
                Notify("SelectedDebit");
        }

        public void Sync_ui_with_repository()
        {
            Console.WriteLine("sync ui with repo");
            // Clears both collections and refills them in place, so views bound to them see the
            // changes.
            _employees.Clear();
            _salaries.Clear();
            Salary salary = null;
            Month month = null;
            ObservableCollection<CreditContainer> _selectedCre = new ObservableCollection<CreditContainer>();
            ObservableCollection<DebitContainer> _selectedDeb = new ObservableCollection<DebitContainer>();

            foreach (Employee em in _employeeRepository.Get().AsQueryable())
            {
                _employees.Add(new EmployeeContainer(em, AddEmployeeCommand, GetEmployeeCommand, EditEmployeeCommand, DeleteEmployeeCommand));
                // Looks up the employee's Month for the selected month and year; with none, the
                // employee is listed but gets no salary entry.
                month = _monthRepository.Get().AsQueryable().FirstOrDefault(m => m.EmployeeId == em.Id && m.month == SelectedMonth && m.year == SelectedYear);

                if (month != null)
                {

                    salary = _salaryRepository.Get().AsQueryable().FirstOrDefault(s => s.MonthId == month.Id);

                    List<Credit> credits = _creditRepository.Get().AsQueryable().Where(c => c.MonthId == month.Id).ToList();

                    // Fresh collections for each employee, so each salary entry owns its own
                    // credit and debit lists.
                    _selectedCre = new ObservableCollection<CreditContainer>();

                    foreach (Credit credit in credits)
                    {
                        _selectedCre.Add(new CreditContainer(credit, AddCreditCommand, DeleteCreditCommand));
                    }

                    _selectedDeb = new ObservableCollection<DebitContainer>();

                    foreach (Debit debit in _debitRepository.Get().AsQueryable().Where(d => d.MonthId == month.Id).ToList())
                    {
                        _selectedDeb.Add(new DebitContainer(debit, AddDebitCommand, DeleteDebitCommand));
                    }

                    // A Month without a Salary record is left out of the salary list.
                    if(salary != null)
                        _salaries.Add(new SalaryContainer(em, salary, month, _selectedCre, _selectedDeb, AddSalaryCommand, GetSalaryCommand, GetBaseSalaryCommand, EditSalaryCommand, DeleteSalaryCommand, GetSalaryDocCommand));
                }
            }
        }
    }
}
