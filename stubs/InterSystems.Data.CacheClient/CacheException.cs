// Stand-in for the Caché ADO.NET provider's error (see CacheConnection.cs).
using System;
using System.Data.Common;

namespace InterSystems.Data.CacheClient
{
    [Serializable]
    public class CacheException : DbException
    {
        public CacheException(string message) : base(message)
        {
        }
    }
}
