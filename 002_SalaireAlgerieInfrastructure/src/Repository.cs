/*
 * Keeps entities of any EntityBase type in a private in-memory List, with no database or commit
 * step. Each instance starts empty and holds its own list.
 */
using System.Collections.Generic;
using System.Linq;
using SalaireAlgerie.Business;

namespace SalaireAlgerie.Infrastructure
{
    public class Repository<T> : IRepository<T> where T : EntityBase
    {
        private List<T> Repo;
        public Repository()
        {
            this.Repo = new List<T>();
        }

        public void Create(T entity)
        {
            this.Repo.Add(entity);
        }

        public void Delete(T entity)
        {
            this.Repo.Remove(entity);
        }

        public IQueryable<T> Get()
        {
            return this.Repo.AsQueryable<T>();
        }

        public T GetById(string id)
        {
            // Find returns null when no entity has this Id.
            return this.Repo.Find(c => c.Id == id);
        }

        /// <summary>
        /// Replaces by Id: the stored entry is removed and the new one is appended at the end, so
        /// its position changes; an entity whose Id is not stored is ignored, not added.
        /// </summary>
        public void Update(T entity)
        {
            var original = this.Repo.FirstOrDefault(element => element.Id == entity.Id);
            if (original != null)
            {
                this.Repo.Remove(original);
                this.Repo.Add(entity);
            }
        }
    }
}
