/*
 * Keeps Month entities in the Months set of the object returned by SalarixDAL.getInstance().
 * Writes commit at once through this repository's own UnitOfWork, and reads return the set or a
 * single month matched by Id.
 */
using System.Collections.Generic;
using System.Linq;
using SalaireAlgerie.Business;

namespace SalaireAlgerie.Infrastructure
{
    public class MonthRepository : IRepository<Month>
    {
        private SalarixDAL database;
        private UnitOfWork unitOfWork;

        public MonthRepository()
        {
            database = SalarixDAL.getInstance();
            unitOfWork = new UnitOfWork(database);
        }

        public void Create(Month month)
        {
            database.Months.Add(month);
            unitOfWork.Commit();
        }

        public void Delete(Month month)
        {
            database.Months.Remove(month);
            unitOfWork.Commit();
        }

        public IQueryable<Month> Get()
        {
            // AsQueryable runs no query itself; filters the caller adds run only when the result
            // is enumerated.
            return database.Months.AsQueryable();
        }

        public Month GetById(string id)
        {
            return database.Months.SingleOrDefault(month => month.Id == id);
        }

        public void Update(Month month)
        {
            // Only Commit is called and the month argument is unused, so any pending change on the
            // SalarixDAL instance is saved.
            unitOfWork.Commit();
        }
    }
}
