/*
 * Data-access contract for EntityBase types: lookup by Id, create, delete, update, and a queryable
 * Get for composing LINQ queries.
 */
using System;
using System.Linq;

namespace SalaireAlgerie.Business
{
    public interface IRepository<T> where T : EntityBase
    {
        T GetById(String id);
        void Create(T entity);
        void Delete(T entity);
        void Update(T entity);

        IQueryable<T> Get();

    }
}
