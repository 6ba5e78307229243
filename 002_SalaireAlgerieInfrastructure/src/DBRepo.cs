using SalaireAlgerie.Business;

namespace SalaireAlgerie.Infrastructure
{
    /// <summary>
    /// Bundles one repository per entity type; each repository fetches the shared SalarixDAL
    /// instance itself.
    /// </summary>
    public class DBRepo
    {
        public IRepository<Employee> employeeRepository;
        public IRepository<Salary> salaryRepository;
        public IRepository<Month> monthRepository;
        public IRepository<Credit> creditRepository;
        public IRepository<Debit> debitRepository;
        /// <summary>
        /// Never assigned in the constructor, so it stays null unless a caller sets it.
        /// </summary>
        public UnitOfWork unitOfWork;

        public DBRepo()
        {
            SalarixDAL database = SalarixDAL.getInstance();
            employeeRepository = new EmployeeRepository();
            salaryRepository = new SalaryRepository();
            monthRepository = new MonthRepository();
            creditRepository = new CreditRepository();
            debitRepository = new DebitRepository();


        }

    }
}
