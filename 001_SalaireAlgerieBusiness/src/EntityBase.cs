/*
 * Gives each entity a fresh GUID string Id at construction, which only subclasses can reassign.
 */
using System;

namespace SalaireAlgerie.Business
{
    public abstract class EntityBase
    {
        public String Id { get; protected set; }

        public EntityBase()
        {
            this.Id = System.Guid.NewGuid().ToString();
        }
       
    }
}
