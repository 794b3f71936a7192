/*
 * Reads and saves entities of type T, opening a new Entities context for every call and disposing
 * it before returning, so no tracked state is kept between calls. The read methods start from the
 * entity set, add one Include per navigation-property expression for eager loading, and return
 * untracked objects. Add, Update and Remove share one save path. On that path, each object's own
 * EntityState property decides the operation, mapped by GetEntityState to the Entity Framework
 * state before a single SaveChanges.
 */
namespace clsPRIRATORScannerDAL.Repositories
{
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Data.Entity;
    using System.Data.Entity.Validation;
    using System.Linq;
    using System.Linq.Expressions;
    using clsPRIRATORScannerDomainModel.Model;
    
    public partial class GenericDataRepository<T> : IGenericDataRepository<T> where T : class, IEntity
    {
        /// <summary>
        /// Loads every row of T's table. With no navigation expressions the query has no Include,
        /// and only T's own columns are read.
        /// </summary>
        public virtual IList<T> GetAll(params Expression<Func<T, object>>[] navigationProperties)
        {
            IList<T> list;
            using (Entities context = new Entities())
            {
                IQueryable<T> dbQuery = context.Set<T>();

                //Apply eager loading
                foreach (Expression<Func<T, object>> navigationProperty in navigationProperties)
                    dbQuery = dbQuery.Include<T, object>(navigationProperty);

                list = dbQuery
                    .AsNoTracking()
                    .ToList<T>();
            }
            
            return list;
        }

        /// <summary>
        /// The filter is a Func rather than an Expression, so Where binds to Enumerable.Where. The
        /// whole table, with its includes, is read from the database, and the predicate then runs
        /// in memory on each row.
        /// </summary>
        public virtual IList<T> GetList(Func<T, bool> where,
             params Expression<Func<T, object>>[] navigationProperties)
        {
            IList<T> list;
            using (Entities context = new Entities())
            {
                IQueryable<T> dbQuery = context.Set<T>();

                //Apply eager loading
                foreach (Expression<Func<T, object>> navigationProperty in navigationProperties)
                    dbQuery = dbQuery.Include<T, object>(navigationProperty);

                list = dbQuery
                    .AsNoTracking()
                    .Where(where)
                    .ToList<T>();
            }

            return list;
        }

        /// <summary>
        /// FirstOrDefault with a Func also runs in memory, enumerating rows until the predicate
        /// first returns true. Null comes back when no row matches; with several matches, the first
        /// in database order wins.
        /// </summary>
        public virtual T GetSingle(Func<T, bool> where,
             params Expression<Func<T, object>>[] navigationProperties)
        {
            T item = null;
            using (Entities context = new Entities())
            {
                IQueryable<T> dbQuery = context.Set<T>();

                //Apply eager loading
                foreach (Expression<Func<T, object>> navigationProperty in navigationProperties)
                    dbQuery = dbQuery.Include<T, object>(navigationProperty);

                item = dbQuery
                    .AsNoTracking() //Don't track any changes for the selected item
                    .FirstOrDefault(where); //Apply where clause
            }
            return item;
        }

        /// <summary>
        /// Each item's EntityState value decides what happens to it, so Add, Update and Remove
        /// behave identically for the same input.
        /// </summary>
        public virtual void Add(params T[] items)
        {
            Update(items);
        }

        public virtual void Update(params T[] items)
        {
            using (Entities context = new Entities())
            {
                DbSet<T> dbSet = context.Set<T>();
                
                try
                {
                    foreach (T item in items)
                    {
                        // Add puts the item, and every object reachable from it, in the Added
                        // state. The inner loop then resets every tracked IEntity, including those
                        // from earlier items, to the state mapped from its own EntityState.
                        // Example: an item marked Modified is first Added and then switched to
                        // Modified, so SaveChanges issues an UPDATE for it.
                        dbSet.Add(item);
                        foreach (var entry in context.ChangeTracker.Entries<IEntity>())
                        {
                            IEntity entity = entry.Entity;

                            entry.State = GetEntityState(entity.EntityState);
                        }
                    }
                    
                    // One SaveChanges covers all items, so Entity Framework writes them in a
                    // single transaction.
                    context.SaveChanges();
                }
                catch (DbEntityValidationException dbEx)
                {
                    Exception raise = dbEx;
                    // Each validation message wraps the exception built so far, so the last error
                    // ends up outermost. With errors 'Name required' then 'Code too long', the
                    // thrown exception reads ':Code too long', its InnerException reads ':Name
                    // required', and the innermost is the DbEntityValidationException.
                    foreach (DbEntityValidationResult validationErrors in dbEx.EntityValidationErrors)
                    {
                        foreach (DbValidationError validationError in validationErrors.ValidationErrors)
                        {
                            string message = string.Format("{0}:{1}", "", validationError.ErrorMessage);
                            raise = new InvalidOperationException(message, raise);
                        }
                    }
                    throw raise;
                }
                catch (Exception ex)
                {
                    throw ex;
                }

            }
        }

        public virtual void Remove(params T[] items)
        {
            Update(items);
        }

        /// <summary>
        /// Unchanged maps to Unchanged. Added, New and Created map to Added, and Modified, Changed
        /// and Updated map to Modified. Deleted maps to Deleted, and any other value yields
        /// Detached, which leaves that entity out of SaveChanges.
        /// </summary>
        protected static System.Data.Entity.EntityState GetEntityState(clsPRIRATORScannerDomainModel.Model.EntityState entityState)
        {
            switch (entityState)
            {
                case clsPRIRATORScannerDomainModel.Model.EntityState.Unchanged:
                    return System.Data.Entity.EntityState.Unchanged;
                case clsPRIRATORScannerDomainModel.Model.EntityState.Added:
                case clsPRIRATORScannerDomainModel.Model.EntityState.New:
                case clsPRIRATORScannerDomainModel.Model.EntityState.Created:
                    return System.Data.Entity.EntityState.Added;
                case clsPRIRATORScannerDomainModel.Model.EntityState.Modified:
                case clsPRIRATORScannerDomainModel.Model.EntityState.Changed:
                case clsPRIRATORScannerDomainModel.Model.EntityState.Updated:
                    return System.Data.Entity.EntityState.Modified;
                case clsPRIRATORScannerDomainModel.Model.EntityState.Deleted:
                    return System.Data.Entity.EntityState.Deleted;
                default:
                    return System.Data.Entity.EntityState.Detached;
            }
        }
    }
}
