namespace SalaireAlgerie.Infrastructure
{/// <summary>
/// Represent the UnitOfWork that interact with Employee Repository
/// </summary>
    public class UnitOfWork : SalaireAlgerie.Business.IUnitOfWork
    {
        //present the database used
        private System.Data.Entity.DbContext database;
        //the transaction opened by BeginTransaction, until it is committed or rolled back
        private System.Data.Entity.DbContextTransaction transaction;


        /// <summary>
        /// The context is shared with whoever passed it in; nothing here disposes it.
        /// </summary>
        public UnitOfWork(System.Data.Entity.DbContext _database) { database = _database; }

        public void BeginTransaction()
        {
            transaction = database.Database.BeginTransaction();
        }
        /// <summary>
        /// Allows Saving changes made after all methods executed.
        /// </summary>
        public void Commit()
        {
            // Saves every pending change tracked by the context, not only those made through this
            // unit of work; then commits the transaction this unit of work opened, if any.
            database.SaveChanges();
            if (transaction != null)
            {
                transaction.Commit();
                EndTransaction();
            }
        }

        public void Rollback()
        {
            transaction.Rollback();
            EndTransaction();
        }

        private void EndTransaction()
        {
            transaction.Dispose();
            transaction = null;
        }
    }
}
