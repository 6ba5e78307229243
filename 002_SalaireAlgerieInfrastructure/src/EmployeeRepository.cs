/*
 * Stores Employee entities in the Employees set of the object returned by
 * SalarixDAL.getInstance(), committing through a UnitOfWork built on that object after each add,
 * remove or update. Get and GetById read from the same set.
 */
using System.Collections.Generic;
using System.Linq;
using SalaireAlgerie.Business;


namespace SalaireAlgerie.Infrastructure
{
    public class EmployeeRepository : IRepository<Employee>
    {
        private SalarixDAL database;
        private UnitOfWork unitOfWork;
        public EmployeeRepository()
        {
            database = SalarixDAL.getInstance();
            unitOfWork = new UnitOfWork(database);
        }

        public void Create(Employee employee)
        {
            database.Employees.Add(employee);
            // Committing straight after Add means each created employee is committed within this
            // call, with no separate save step for the caller.
            unitOfWork.Commit();
        }

        public void Delete(Employee employee)
        {
            database.Employees.Remove(employee);
            unitOfWork.Commit();

        }

        public IQueryable<Employee> Get()
        {
            return database.Employees.AsQueryable();
        }

        public Employee GetById(string id)
        {
            // SingleOrDefault gives null when no employee has this Id and throws when several
            // share it.
            return database.Employees.SingleOrDefault(employee => employee.Id == id);
        }

        public void Update(Employee employee)
        {
            unitOfWork.Commit();

        }
    }
}
