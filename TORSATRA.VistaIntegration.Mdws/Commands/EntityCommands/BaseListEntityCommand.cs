/*
 * Implements GetList for plain list commands by passing the session, the built param and the
 * command itself to EntityCommandStrategy. That strategy also sets the last entry that Execute
 * uses for paging.
 */
using System.Collections.Generic;
using Mdws2ORM;
using TORSATRA.VistaIntegration.Data;

namespace TORSATRA.VistaIntegration.Mdws.Commands.EntityCommands
{
    public abstract class BaseListEntityCommand<T> : BaseListCommand<T> where T : class
    {
        protected override List<T> GetList(ISession session, ListParam param, out Entry lastEntry)
        {
            return EntityCommandStrategy.Execute(session, param, this, out lastEntry);
        }
    }
}
