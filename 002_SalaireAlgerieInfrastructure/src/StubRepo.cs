/*
 * Builds fresh repositories for employees, salaries and months and fills them with fixed sample
 * records as soon as an instance is constructed. Five employees are added; the first three each
 * get one month linked through the employee's Id and one salary linked through that month's Id,
 * while the last two have neither.
 */
using System;

namespace SalaireAlgerie.Infrastructure
{/// <summary>
/// Represent the stub for in momory database 
/// </summary>
    public class StubRepo
    {
        /// <summary>
        /// Public fields, assigned by init_database during construction, so each StubRepo gets its
        /// own repositories.
        /// </summary>
        public SalaireAlgerie.Business.IRepository<SalaireAlgerie.Business.Employee> employeeRepository;
        public SalaireAlgerie.Business.IRepository<SalaireAlgerie.Business.Salary> salaryRepository;
        public SalaireAlgerie.Business.IRepository<SalaireAlgerie.Business.Month> monthRepository;
        /// <summary>
        /// Initialize the Stub
        /// </summary>
        public StubRepo()
        {
            init_database();
        }
        /// <summary>
        /// Hardcoded Stubb
        /// </summary>
        private void init_database()
        {
            employeeRepository = new Repository<SalaireAlgerie.Business.Employee>();
            salaryRepository = new Repository<SalaireAlgerie.Business.Salary>();
            monthRepository = new Repository<SalaireAlgerie.Business.Month>();
            var employee = new SalaireAlgerie.Business.Employee("Jack1", "sparo1", 31,
                new DateTime(1985, 12, 25), "USA1", "California1", "111", "Actor1",
                "hollywood1", "1/1", "0021111");
            // The employee is added before its month is built, and the month below takes
            // employee.Id so it points back to this employee.
            employeeRepository.Create(employee);
            

            var month = new SalaireAlgerie.Business.Month(3, 0, 22, employee.Id);
            monthRepository.Create(month);

            // A salary refers to the month rather than to the employee, so an employee's salary is
            // reached through its month.
            var salary = new SalaireAlgerie.Business.Salary(80001, 300, month.Id);
            salaryRepository.Create(salary);

            // Reassigning the local variables leaves the objects already passed to Create
            // untouched.
            employee = new SalaireAlgerie.Business.Employee("Jack2", "sparo2", 32,
                new DateTime(1985, 12, 25), "USA2", "California2", "222", "Actor2",
                "hollywood2", "2/2", "0022222");
            employeeRepository.Create(employee);
            month = new SalaireAlgerie.Business.Month(3, 0, 22, employee.Id);
            monthRepository.Create(month);
            salary = new SalaireAlgerie.Business.Salary(80002, 300, month.Id);
            salaryRepository.Create(salary);

            employee = new SalaireAlgerie.Business.Employee("Jack3", "sparo3", 33,
                new DateTime(1985, 12, 25), "USA3", "California3", "333", "Actor3",
                "hollywood3", "3/3", "00233333");
            employeeRepository.Create(employee);
            month = new SalaireAlgerie.Business.Month(3, 0, 22, employee.Id);
            monthRepository.Create(month);
            salary = new SalaireAlgerie.Business.Salary(80003, 300, month.Id);
            salaryRepository.Create(salary);

            // Jack4 and Jack5 reuse Jack3's remaining details and get no month or salary, so the
            // stub holds no month or salary for them.
            employee = new SalaireAlgerie.Business.Employee("Jack4", "sparo4", 34,
                new DateTime(1985, 12, 25), "USA3", "California3", "333", "Actor3",
                "hollywood3", "3/3", "00233333");
            employeeRepository.Create(employee);

            employee = new SalaireAlgerie.Business.Employee("Jack5", "sparo5", 35,
                new DateTime(1985, 12, 25), "USA3", "California3", "333", "Actor3",
                "hollywood3", "3/3", "00233333");
            employeeRepository.Create(employee);



        }
    }
}
