/*
 * Bundles one repository per entity type with a UnitOfWork, so callers reach every repository and
 * a commit through one object.
 */
using SalaireAlgerie.Business;

namespace SalaireAlgerie.Infrastructure
{
    public class DBRepo
    {
        public IRepository<Employee> employeeRepository;
        public IRepository<Salary> salaryRepository;
        public IRepository<Month> monthRepository;
        public IRepository<Credit> creditRepository;
        public IRepository<Debit> debitRepository;
        /// <summary>
        /// Works on the shared SalarixDAL instance that every repository uses.
        /// </summary>
        public UnitOfWork unitOfWork;

        public DBRepo()
        {
            // Each repository constructor fetches its own SalarixDAL instance and builds its own
            // UnitOfWork, so this local value only feeds the UnitOfWork kept in the field.
            SalarixDAL database = SalarixDAL.getInstance();
            employeeRepository = new EmployeeRepository();
            salaryRepository = new SalaryRepository();
            monthRepository = new MonthRepository();
            creditRepository = new CreditRepository();
            debitRepository = new DebitRepository();
            unitOfWork = new UnitOfWork(database);

        }

    }
}
