/*
 * Fetches one entity of type T by its Ien through the session with the default get parameters, and
 * throws InvalidOperationException when Ien is null or empty.
 */
using System;
using Mdws2ORM;
using TORSATRA.VistaIntegration.Data;

namespace TORSATRA.VistaIntegration.Mdws.Commands
{
    public abstract class BaseSingleCommand<T> where T : class
    {
        public string Ien { get; set; }

        public T Execute(ISession session)
        {
            if (string.IsNullOrEmpty(Ien))
            {
                throw new InvalidOperationException();
            }
            var result = session.Get<T>(GetParamBuilder.DefaultParam, Ien);
            return result;
        }
    }
}
