using System;

namespace TORSATRA.VistaIntegration.VistA
{
    /// <summary>
    /// A connection to one VistA site: opened once, queried through MakeQuery, then closed or
    /// disposed.
    /// </summary>
    public interface IVistASession : IDisposable
    {
        void Open(VistAConnectionInfo connectionInfo);

        void Close();

        bool IsAlive();

        IVistAQuery MakeQuery();
    }
}
