/*
 * Transaction control contract; Commit and Rollback close what BeginTransaction opens.
 */
namespace SalaireAlgerie.Business
{
    public interface IUnitOfWork
    {
        void BeginTransaction();
        void Commit();
        void Rollback();
    }
}
