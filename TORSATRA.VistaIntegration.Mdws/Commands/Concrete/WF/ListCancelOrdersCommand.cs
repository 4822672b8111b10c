/*
 * Checks each IEN in `OrderIens` by reading one string field of file 100 through `session.Get`. It
 * returns the IENs whose value is non-empty and not "6", in input order. Orders that are not found
 * are logged at INFO and left out. `OrderIens` must be set, because it is enumerated directly.
 */
namespace TORSATRA.VistaIntegration.Mdws.Commands.Concrete.WF
{
    #region using

    using System.Collections.Generic;

    using TORSATRA.Utils;
    using TORSATRA.VistaIntegration.Data;

    using Mdws2ORM;
    using Mdws2ORM.Core.Builders;
    using Mdws2ORM.Maps.SingleMaps;
    using Mdws2ORM.Maps.SingleMaps.Containers;

    #endregion

    public class ListCancelOrdersCommand
    {
        #region Public Properties

        public IEnumerable<string> OrderIens { get; set; }

        #endregion

        #region Public Methods and Operators

        public List<string> Execute(ISession session)
        {
            // One string map is built and reused for every lookup. It is given the file "100", the
            // root "OR(100," and the field "5".
            var entityMap = SingleMapFactory.MakeStringEntityMap("100", "OR(100,", "5");

            var listCancelOrders = new List<string>();

            foreach (var orderIen in this.OrderIens)
            {
                // The IEN is passed with a trailing comma, in the form this session call takes.
                var container = session.Get<Container<string>>(GetParamBuilder.DefaultParam, orderIen + ",", entityMap);
                if (container == null)
                {
                    // A new logger is created for each order that is not found.
                    var logger = new TorsatraLogger("ListCancelOrdersCommand");
                    logger.LogFormat(TorsatraLogger.Level.INFO, "Order with ien {0} was not found", orderIen);
                }
                else
                {
                    
                    // Both an empty value and the value "6" leave the order out of the result.
                    if (!string.IsNullOrEmpty(container.Item) && container.Item != "6")
                    {
                        listCancelOrders.Add(orderIen);
                    }
                }
            }

            return listCancelOrders;
        }

        #endregion
    }
}
