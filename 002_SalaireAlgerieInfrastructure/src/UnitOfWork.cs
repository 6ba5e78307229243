using System;

namespace SalaireAlgerie.Infrastructure
{/// <summary>
/// Represent the UnitOfWork that interact with Employee Repository
/// </summary>
    public class UnitOfWork : SalaireAlgerie.Business.IUnitOfWork
    {
        //present the database used
        private System.Data.Entity.DbContext database;


        /// <summary>
        /// The context is shared with whoever passed it in; nothing here disposes it.
        /// </summary>
        public UnitOfWork(System.Data.Entity.DbContext _database) { database = _database; }

        public void BeginTransaction()
        {
            throw new NotImplementedException();
        }
        /// <summary>
        /// Allows Saving changes made after all methods executed.
        /// </summary>
        public void Commit()
        {
            // Saves every pending change tracked by the context, not only those made through this
            // unit of work.
            database.SaveChanges();
        }

        public void Rollback()
        {
            throw new NotImplementedException();
        }
    }
}
