/*
 * Runs one page of a list query: Execute fills a ListParamBuilder through InitParamBuilder, hands
 * the built param to the subclass's GetList, and then records where the page ended in Last and
 * whether another page may follow in HasMore. Last holds the ien of the last entry read, or From
 * when the page is empty.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using TORSATRA.VistaIntegration.Data;
using Mdws2ORM;
using Mdws2ORM.Maps;

namespace TORSATRA.VistaIntegration.Mdws.Commands
{
    public abstract class BaseListCommand<T> where T : class
    {
        public BaseEntityMap<T> EntityMap { get; protected set; }
        
        public int? MaxCount { get; set; }
        public string From { get; set; }
        public string Last { get; protected set; }
        public bool HasMore { get; protected set; }

        public BaseListCommand()
        {
            // HasMore starts true, so a command reports more data before its first Execute.
            HasMore = true;
        }

        protected virtual string GetScreen()
        {
            return string.Empty;
        }

        protected abstract List<T> GetList(ISession session, ListParam param, out Entry lastEntry);

        protected virtual void InitParamBuilder(ListParamBuilder builder)
        {
            // The screen is always set, and is empty by default; a null MaxCount or From leaves
            // that setting off the builder.
            builder.Screen(GetScreen());
            if (MaxCount != null)
            {
                builder.Number(MaxCount.Value.ToString());
            }
            if (From != null)
            {
                builder.From(From);
            }
       }

        public virtual Func<T, bool> GetPredicate()
        {
            return null;
        }

        public virtual string GetIens()
        {
            return string.Empty;
        }

        public virtual List<T> Execute(ISession session)
        {
            var builder = new ListParamBuilder();
            InitParamBuilder(builder);
            var param = builder.Build();
            Entry lastEntry;
            
            var result = GetList(session, param, out lastEntry);

            // An empty page leaves Last equal to From, so the start point does not move.
            Last = result.Any() ? GetLast(lastEntry) : From;

            // Without MaxCount, HasMore is false. With MaxCount 50, a page of 50 sets it true and
            // a page of 49 sets it false.
            HasMore = MaxCount.HasValue ? result.Count >= MaxCount.Value : false;

            return result; 
        }

        protected virtual string GetLast(Entry entry)
        {
            return entry.Ien;
        }
    }
}
