/*
 * Stores Credit entities in the Credits set of the object returned by SalarixDAL.getInstance().
 * Each add, remove or update is followed by a commit through the repository's own UnitOfWork, and
 * reads return the set as a queryable or look one credit up by Id.
 */
using System.Collections.Generic;
using System.Linq;
using SalaireAlgerie.Business;

namespace SalaireAlgerie.Infrastructure
{
    internal class CreditRepository : IRepository<Credit>
    {
        private SalarixDAL database;
        private UnitOfWork unitOfWork;

        public CreditRepository()
        {
            database = SalarixDAL.getInstance();
            unitOfWork = new UnitOfWork(database);
        }

        public void Create(Credit entity)
        {
            database.Credits.Add(entity);
            unitOfWork.Commit();
        }

        public void Delete(Credit entity)
        {
            database.Credits.Remove(entity);
            unitOfWork.Commit();

        }

        public IQueryable<Credit> Get()
        {
            return database.Credits.AsQueryable();
        }

        /// <summary>
        /// SingleOrDefault returns null when no credit has this Id and throws when more than one
        /// does.
        /// </summary>
        public Credit GetById(string id)
        {
            return database.Credits.SingleOrDefault(credit => credit.Id == id);
        }

        public void Update(Credit entity)
        {
            unitOfWork.Commit();

        }
    }
}
