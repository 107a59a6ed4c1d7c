/*
 * Thin generic wrapper on the context's set for one entity type. Writes only stage changes, which
 * take effect when the unit of work saves.
 */
using DAL.Workflow.ApplicationContext;
using DAL.Workflow.Models;
using System.Collections.Generic;
using System.Linq;

namespace DAL.Workflow.Repositories
{
    public class Repository<T> where T : BaseEntity, new()
    {
        protected readonly WorkflowContext _context;

        public Repository(WorkflowContext context)
        {
            _context = context;
        }

        public IQueryable<T> GetAll() => _context.Set<T>();
        public T GetById(int id) => _context.Set<T>().Find(id);
        public void Add(T entity) => _context.Add(entity);
        public void AddRange(IEnumerable<T> entities) => _context.AddRange(entities);
        public void Update(T entity) => _context.Update(entity);
        /// <summary>
        /// Removes through a new instance holding just the Id, so no row is read; the new() and
        /// BaseEntity constraints make this possible.
        /// </summary>
        public void Remove(int id) => _context.Remove(new T { Id = id });
    }
}
