/*
 * Wraps each entity writer's Write so that Update fails in just one way: a WriterException from
 * Write passes on as it is, and any other exception becomes a WriterException that carries the
 * entity, the type name and the site name.
 */
using System;
using TORSATRA.VistaWorker2.Writer.Exceptions;

namespace TORSATRA.VistaWorker2.Writer.Implementation.Concrete
{
    /// <summary>A writer whose failure to write an entry is that entry's WriterException.</summary>
    public abstract class BaseEntityWriter<T> : IEntityWriter<T>
    {
        protected BaseEntityWriter(WriterManager manager)
        {
            Manager = manager;
        }

        protected WriterManager Manager { get; private set; }

        public IVistaIntegrationLogChecker LogChecker { get; set; }

        public bool Update(T entity)
        {
            try
            {
                return Write(entity);
            }
            catch (WriterException)
            {
                // Rethrown unchanged so that the entity and message a subclass chose are kept
                // rather than wrapped a second time.
                throw;
            }
            catch (Exception e)
            {
                throw new WriterException(entity, string.Format("{0} of site {1} could not be written: {2}", typeof(T).Name, Manager.Site.Name, e.Message), e);
            }
        }

        protected abstract bool Write(T entity);

        public virtual void Dispose()
        {
        }
    }
}
