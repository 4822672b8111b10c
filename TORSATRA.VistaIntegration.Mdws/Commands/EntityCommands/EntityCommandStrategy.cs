using System.Collections.Generic;
using System.Linq;
using Mdws2ORM;

namespace TORSATRA.VistaIntegration.Mdws.Commands.EntityCommands
{
    /// <summary>
    /// Lists a page of a command's entities (under the command's IENS for a sub-file) and keeps
    /// those that the command's predicate accepts; the last entry read is where the next page starts.
    /// </summary>
    public static class EntityCommandStrategy
    {
        public static List<T> Execute<T>(ISession session, ListParam param, BaseListCommand<T> command, out Entry lastEntry) where T : class
        {
            var items = session.List<T>(param, command.GetIens()).ToList();
            lastEntry = items.Count > 0 ? items[items.Count - 1].Entry : null;
            var entities = items.Select(i => i.Entity);
            var predicate = command.GetPredicate();
            return (predicate == null ? entities : entities.Where(predicate)).ToList();
        }
    }
}
