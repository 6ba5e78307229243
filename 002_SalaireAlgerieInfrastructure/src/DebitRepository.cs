/*
 * Stores Debit entities in the Debits set of the object returned by SalarixDAL.getInstance().
 * Create and Delete change the set and then commit through this repository's own UnitOfWork, while
 * reads expose the set as a queryable or fetch one debit by Id.
 */
using System.Collections.Generic;
using System.Linq;
using SalaireAlgerie.Business;

namespace SalaireAlgerie.Infrastructure
{
    internal class DebitRepository : IRepository<Debit>
    {
        private SalarixDAL database;
        private UnitOfWork unitOfWork;

        public DebitRepository()
        {
            database = SalarixDAL.getInstance();
            unitOfWork = new UnitOfWork(database);
        }

        public void Create(Debit entity)
        {
            database.Debits.Add(entity);
            unitOfWork.Commit();
        }

        public void Delete(Debit entity)
        {
            database.Debits.Remove(entity);
            unitOfWork.Commit();

        }

        public IQueryable<Debit> Get()
        {
            return database.Debits.AsQueryable();
        }

        public Debit GetById(string id)
        {
            return database.Debits.SingleOrDefault(debit => debit.Id == id);
        }

        /// <summary>
        /// The entity argument is not used: Update only calls Commit, so it saves whatever changes
        /// are already pending on the SalarixDAL instance.
        /// </summary>
        public void Update(Debit entity)
        {
            unitOfWork.Commit();

        }
    }
}
