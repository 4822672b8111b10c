using System;

namespace Mdws2ORM.Exceptions
{
    /// <summary>An entry points to an entry of another file that cannot be read.</summary>
    public class ReferenceEntityNotFoundException : Exception
    {
        public ReferenceEntityNotFoundException(string entityType, string ien)
            : base(entityType + " with IEN " + ien + " was not found")
        {
        }
    }
}
