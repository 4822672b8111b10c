using System;
using Mdws2ORM.QuerySvcService;

namespace Mdws2ORM.Exceptions
{
    /// <summary>A fault answered by MDWS; callers recognise it by the start of its message.</summary>
    public class QueryFaultException : Exception
    {
        public QueryFaultException(FaultTO fault)
            : base("Mdws return a fault. Fault msj: " + fault.message)
        {
        }
    }
}
