using System;
using TORSATRA.VistaWorker2.Writer.Implementation;
using TORSATRA.VistaIntegration.Data;

namespace TORSATRA.VistaWorker2.Writer
{
    /// <summary>
    /// Writes what is read from one VistA site into the bed manager, the entity service (EIS) and
    /// the vocabulary service (EVS): opened for a site, it hands out one writer per entity type.
    /// </summary>
    public interface IWriterManager
    {
        VistASite Site { get; }

        WriterUtils UtilsInstance { get; }

        void Open(VistASite site);

        void Close();

        IEntityWriter<T> MakeEntityWriter<T>();
    }

    public interface IWriterManagerFactory
    {
        IWriterManager MakeWriter();
    }

    /// <summary>
    /// Writes entries of one type; Update is true when the entry changed what is stored, and throws
    /// a WriterException when the entry cannot be written.
    /// </summary>
    public interface IEntityWriter<T> : IDisposable
    {
        IVistaIntegrationLogChecker LogChecker { get; set; }

        bool Update(T entity);
    }

    /// <summary>The entries (file and IEN) that one import pass reads.</summary>
    public interface IVistaIntegrationLogChecker
    {
    }
}
