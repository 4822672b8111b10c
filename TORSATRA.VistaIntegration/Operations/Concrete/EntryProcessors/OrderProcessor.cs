/*
 * Turns a VistA order query into one entry stream. The constructor requires an Order-type
 * parameter. It asks EVS for the site's orderable items and reduces their codes to IENs. It then
 * fetches order actions for the parameter's date range and those IENs, sorts them numerically by
 * order id, and wraps them in a single ListEntryProcessor. A HashSetLogChecker is built from one
 * "OR" log key per fetched order action and is installed on the child processor.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using TORSATRA.DataContracts;
using TORSATRA.Facade;
using TORSATRA.ServicesWrapper.EVS;
using TORSATRA.Utils;
using TORSATRA.VistaIntegration.Data;
using TORSATRA.VistaIntegration.LogCheckers;
using TORSATRA.VistaIntegration.VistA;
using TORSATRA.VistaWorker2.Writer;
using TORSATRA.VistaWorker2.Writer.Implementation.Concrete;

namespace TORSATRA.VistaIntegration.Operations.Concrete.EntryProcessors
{
    public class OrderProcessor : MultipleEntryProcessor
    {
        public Parameter Parameter { get; private set; }
        public IVistAQuery Query { get; private set; }

        public OrderProcessor(IWriterManager writerManager, Parameter parameter, IVistAQuery query)
            : base(writerManager)
        {
            if (parameter.Type != VistaDataType.Order)
                throw new InvalidOperationException();

            // These must be set before InitEntriesProcessor, because GetEntitiesProcessor reads
            // Query and Parameter.
            this.Parameter = parameter;
            this.Query = query;

            this.InitEntriesProcessor(GetEntitiesProcessor());
        }

        /// <summary>
        /// Liste des traitments entries 
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="fetchFunc"></param>
        /// <param name="comparison"></param>
        /// <param name="filterDateTimeFunc"></param>
        /// <returns></returns>
        private ListEntryProcessor<T> GetEntitiesProcessor<T>(Func<IList<T>> fetchFunc, Comparison<T> comparison,
                                                                                      Func<T, System.DateTime?> filterDateTimeFunc)
        {
            IList<T> l = fetchFunc();
            // A null or empty result skips sorting and is passed on as it is.
            if (l != null && l.Count>0)
            {
                // Sorts by the numeric value of OrderId, so "9" comes before "10" (a string sort
                // would put "10" first); an id that is not a number makes long.Parse throw.
                l = (l as List<OrderAction>).OrderBy(a => long.Parse(a.OrderId)).ToList() as List<T>;
            }
            return new ListEntryProcessor<T>(this.WriterManager,l, filterDateTimeFunc);
        }

        public IVistaIntegrationLogChecker LogChecker { get; private set; }

        private IList<IEntryProcessor> GetEntitiesProcessor()
        {
            List<IEntryProcessor> result = new List<IEntryProcessor>();
            List<VistaIntegrationLog> logs = new List<VistaIntegrationLog>();


            // HH gives a 24-hour hour, so morning and afternoon times of the same order stay
            // distinct in the log key.
            string FormatDateTime = "MM/dd/yyyy HH:mm:ss";

            //récupérer les noms des orderables item du service evs du site courant
            List<string> orderableItems = FacadeUtil.GetOrderableItem(EVSFactory.InstanceWindows, WriterManager.Site.Name)
                                        .Select(s => GetOrderableItemIen(s.code))
                                        .Distinct()
                                        .ToList();

            // No comparison and no filter-date function are given; ordering comes from the sort
            // above.
            ListEntryProcessor<OrderAction> orderActionsProcessor = this.GetEntitiesProcessor<OrderAction>(() => this.Query.GetOrderActions(this.Parameter.StartDateParam, this.Parameter.EndDateParam, null, orderableItems), null, null);
            // The list is read right after the fetch: each order action yields a key of the form
            // orderId_dateTimeOrdered in the "OR" file.
            orderActionsProcessor.Entries.ForEach(i => logs.Add(new VistaIntegrationLog { File = "OR", Ien = string.Format("{0}_{1}", i.OrderId, i.DateTimeOrdered.ToString(FormatDateTime)) }));
            result.Add(orderActionsProcessor);

            // Kept as a property so callers can reach the same checker the children use.
            this.LogChecker = new HashSetLogChecker(logs, this.WriterManager.Site.Name);
            result.ForEach(s =>
            {
                s.InitLogCheck(this.LogChecker);
            });

            return result;
        }
        
        /// <summary>
        /// code = vistaSiteId_ien
        /// besoin de get l'ien uniquement
        /// </summary>
        /// <param name="code"></param>
        /// <returns></returns>
        private string GetOrderableItemIen(string code)
        {
            // Keeps the text after the last underscore, e.g. "12_345" gives "345"; with no
            // underscore, LastIndexOf returns -1 and the whole code is returned.
            int lastIdndex = code.LastIndexOf('_');
            string ien = code.Substring(lastIdndex + 1);
            return ien;
        }
    }
}
