/*
 * Stores Salary entities in the Salaries set of the object returned by SalarixDAL.getInstance().
 * Create, Delete and Update each end with a commit through this repository's own UnitOfWork, and
 * reads return the set or one salary by Id.
 */
using System.Collections.Generic;
using System.Linq;
using SalaireAlgerie.Business;

namespace SalaireAlgerie.Infrastructure
{
    public class SalaryRepository:IRepository<Salary>
    {
        private SalarixDAL database;
        private UnitOfWork unitOfWork;
        public SalaryRepository()
        {
            database = SalarixDAL.getInstance();
            unitOfWork = new UnitOfWork(database);
        }

        public void Create(Salary salary)

        {
            database.Salaries.Add(salary);
            unitOfWork.Commit();
        }

        public void Delete(Salary salary)
        {
            database.Salaries.Remove(salary);
            unitOfWork.Commit();
        }

        public IQueryable<Salary> Get()
        {
            return database.Salaries.AsQueryable();
        }

        public Salary GetById(string id)
        {
            // SingleOrDefault returns null when no salary has this Id and throws when more than
            // one matches.
            return database.Salaries.SingleOrDefault(salary => salary.Id == id);
        }

        public void Update(Salary salary)
        {
            // The salary argument is unused, so Update only commits changes already pending on the
            // SalarixDAL instance.
            unitOfWork.Commit();
        }
    }
}
