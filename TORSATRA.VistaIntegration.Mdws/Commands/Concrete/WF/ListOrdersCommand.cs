/*
 * Collects `OrderAction` entries from file 100 between `StartTime` and `EndTime` with two
 * screened, paged queries on the "AF" index. One query filters by orderable items and the other by
 * anticipated or planned discharge text. Both add into one shared list, and `AddToResult` removes
 * duplicates by `OrderId`. `Execute` fills in any missing time from the first or last index entry,
 * then sets the `periodScreen` and `patientScreen` fields, which every screen builder reads. Each
 * query walks day partials and pages by `MaxCount`, resuming one second before the last order
 * time. When a fault message matches one of the known texts, that day is retried hour by hour.
 */
namespace TORSATRA.VistaIntegration.Mdws.Commands.Concrete.WF
{
    #region using

    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Text;
    using TORSATRA.Utils;
    using TORSATRA.VistaIntegration.Data;
    using Mdws2ORM;
    using Mdws2ORM.Core;
    using Mdws2ORM.Core.Builders;
    using Mdws2ORM.Entities;
    using Mdws2ORM.Maps.MultipleMaps;
    using Mdws2ORM.QuerySvcService;

    #endregion

    public class ListOrdersCommand
    {
        #region Constants

        /// <summary>
        /// M prefix that loops over the .1 subnodes of order Y and sets v to the first piece of
        /// each. It ends in "I ", so `GetScreenFilterByOrderableItems` can append an OR chain of
        /// (v=ien) tests.
        /// </summary>
        private const string OrderableItemsFilter =
            " S x=\"\" F  S x=$O(^OR(100,Y,.1,x)) Q:x=\"\"  I x>0 S v=$P(^OR(100,Y,.1,x,0),U,1) I ";

        /// <summary>
        /// Added after `StatusScreen`; it also requires the .1 node of the order to exist.
        /// </summary>
        private const string CheckOrderableItems = ",$D(^OR(100,Y,.1,0))";
        /// <summary>
        /// Appended last to every orderable-items screen.
        /// </summary>
        private const string QuitAppend = "Q";
        /// <summary>
        /// Requires the third ^-piece of node 3 to equal 6. Both screens start with this test.
        /// </summary>
        protected const string StatusScreen = "I $P(^(3),U,3)=6";
        /// <summary>
        /// Format for matching the second piece of node 0 against "{ien};DPT(".
        /// </summary>
        private const string PatientScreen = ",$P(^(0),U,2)=\"{0};DPT(\"";

        /// <summary>
        /// When either fault text appears in an exception message or its inner message, the failed
        /// day is retried with hour partials instead of the exception being rethrown.
        /// </summary>
        private const string Mdws_Query_Exception_Text_1 =
            "Mdws return a fault. Fault msj: A connection attempt failed";

        private const string Mdws_Query_Exception_Text_2 = "Mdws return a fault. Fault msj: [MAP]";

        #endregion

        #region Fields

        /// <summary>
        /// Static, so it is shared by every instance.
        /// </summary>
        static TorsatraLogger logger = new TorsatraLogger("Vista Integration: ListOrdersCommand:");

        /// <summary>
        /// Set only by `Execute`, and empty when there is no `PatientIen`. The screen builders read
        /// its `Length`, so they need `Execute` to have run first.
        /// </summary>
        private string patientScreen;

        /// <summary>
        /// Set only by `Execute` from `StartTime` and `EndTime`. It is part of the orderable-items
        /// screen and its length budget.
        /// </summary>
        private string periodScreen;
        
        #endregion

        #region Public Properties

        /// <summary>
        ///     Return all the orders greater or equal than the StartTime
        /// </summary>
        public DateTime? StartTime { get; set; }

        /// <summary>
        ///     Return all the orders less or equal than the EndTime
        /// </summary>
        public DateTime? EndTime { get; set; }

        /// <summary>
        /// Search in field .1 the orderable items ( Example an svc item)
        /// </summary>
        public IEnumerable<string> OrderableItemsIen { get; set; }

        /// <summary>
        ///     Patient to be found, if null then all the patients
        /// </summary>
        public string PatientIen { get; set; }

        /// <summary>
        /// Page size for each list call, and the full-page test for paging. When it is null, each
        /// partial is requested once.
        /// </summary>
        public int? MaxCount { get; set; }
        
        /// <summary>
        /// Used by the start and end time queries and in trace messages.
        /// </summary>
        public VistASite VistaSite { get; set; }

        /// <summary>
        /// Passed to the entry query that looks up default start and end times.
        /// </summary>
        public QuerySvcSoap Client { get; set; }
        #endregion

        #region Methods

        #region GetOrderableItemsScreen

        /// <summary>
        /// Concatenates, in order, the status test, the .1 check, the patient screen, the period
        /// screen, one item chunk and "Q". The buffer is sized to their summed length. It throws
        /// when `OrderableItemsIen` is null.
        /// </summary>
        private string GetOrderableItemsScreen(string orderableItemScreen)
        {
            if (this.OrderableItemsIen == null)
            {
                throw new InvalidOperationException();
            }

            var length = StatusScreen.Length + CheckOrderableItems.Length + this.patientScreen.Length
                         + this.periodScreen.Length + orderableItemScreen.Length + QuitAppend.Length;
            var sb = new StringBuilder(length);

            sb.Append(StatusScreen);
            sb.Append(CheckOrderableItems);
            sb.Append(this.patientScreen);
            sb.Append(this.periodScreen);
            sb.Append(orderableItemScreen);

            sb.Append(QuitAppend);
            string result = sb.ToString();

            return result;
        }

        #endregion

        /// <summary>
        /// Appends each order whose `OrderId` is new and counts only those. For a repeated id, text
        /// that contains ANTICIPATE or PLANNED together with DISCHARGE (case-insensitive) replaces
        /// every existing entry with that id, and this does not raise the count. Example: id "12"
        /// from the orderable pass comes back with "Planned discharge" text, so the old entry is
        /// removed and the new one appended, and the count stays 0. A full page made only of
        /// repeats therefore ends the paging loop.
        /// </summary>
        private int AddToResult(IEnumerable<OrderAction> values, HashSet<string> distinctOrders, List<OrderAction> result)
        {
            var added = 0;
            
            foreach (OrderAction order in values)
            {
                if (distinctOrders.Add(order.OrderId))
                {
                    added++;
                    result.Add(order);
                }
                else if (!string.IsNullOrEmpty(order.OrderText))
                { 
                    if (order.OrderText.ToUpper().Contains("ANTICIPATE") || order.OrderText.ToUpper().Contains("PLANNED"))
                    {
                        if (order.OrderText.ToUpper().Contains("DISCHARGE"))
                        {
                            result.RemoveAll(a => a.OrderId.Equals(order.OrderId, StringComparison.InvariantCultureIgnoreCase));
                            result.Add(order);
                        }
                    }
                }
            }
            return added;
        }

        #region GetPatientScreen

        /// <summary>
        /// The patient filter is left out entirely when `PatientIen` is null or empty.
        /// </summary>
        private string GetPatientScreen()
        {
            if (!string.IsNullOrEmpty(this.PatientIen))
            {
                return string.Format(PatientScreen, this.PatientIen);
            }

            return string.Empty;
        }

        #endregion

        #region GetScreenFilterByAnticipatedDischarge
        /// <summary>
        /// Builds the screen sstementfor querying timeframe start/end and a possible patient value 
        /// </summary>
        private string GetScreenFilterByAnticipatedDischarge()
        {
            // Starts with the status test and the patient screen. The period test runs on v, the
            // first piece of each node-8 action a, and the loop stops at the end or when a follows
            // "A". The `anticipatedScreen` field, appended last, relies on the a, b, c and d
            // variables set here. Unlike the orderable-items screen, no .1 check or "Q" is added.
            StringBuilder sb = new StringBuilder();

            sb.Append(StatusScreen);
            sb.Append(this.patientScreen);
            
            sb.Append(
                new ScreenPeriodBuilder().Format(
                    // ReSharper disable once StringLiteralTypo
                    " S (a,b,c,d)=0 I $D(^OR(100,Y,8)) F  S a=$O(^OR(100,Y,8,a)) Q:(a=\"\")!(a]\"A\")  S v=$P(^OR(100,Y,8,a,0),U,1) I {0}")
                            .Variable("v")
                            .Build(this.StartTime, this.EndTime));

            sb.Append(this.anticipatedScreen);

            string result = sb.ToString();

            return result;
        }
        #endregion

        #region GetScreenFilterByOrderableItems

        /// <summary>
        /// Splits `OrderableItemsIen` into screen chunks. Each chunk starts with the prefix and
        /// continues with "(v=ien)!" terms, and a chunk is flushed once the next IEN's length plus
        /// the current length reaches `maxCount`. The trailing "!" is overwritten by a space, so
        /// IENs 5 and 7 give prefix + "(v=5)!(v=7) ". An empty IEN list yields one chunk that is
        /// the prefix alone.
        /// </summary>
        private IEnumerable<string> GetScreenFilterByOrderableItems(int maxCount)
        {
            StringBuilder sb = new StringBuilder(OrderableItemsFilter);
            foreach (var ien in OrderableItemsIen)
            {
                string add = string.Format("(v={0})!", ien);

                if (ien.Length + sb.Length >= maxCount)
                {
                    sb[sb.Length - 1] = ' ';
                    yield return sb.ToString();
                    sb = new StringBuilder(OrderableItemsFilter);
                }

                sb.Append(add);
            }

            sb[sb.Length - 1] = ' ';
            yield return sb.ToString();
        }

        #endregion

        #region InitStartTime

        /// <summary>
        /// Reads the IX field of the first "AF" index entry in file 100, one entry only, into
        /// `StartTime`. If nothing is returned, `StartTime` stays null and `Execute` returns no
        /// result.
        /// </summary>
        private void InitStartTime(ISession session)
        {
            var paramBuilder = new ListParamBuilder();
            paramBuilder.Number("1");
            paramBuilder.Index("AF");

            
            IEntryQuery entryQuery = TorsatraSessionFactory.SessionFactory.MakeEntryQuery(Client,VistaSite);
            IFieldsParamFactory fieldsParamFactory = TorsatraSessionFactory.SessionFactory.MakeFieldsParamFactory();

            IList<Entry> entries = entryQuery.List(new QueryParam(file: "100", listFields: fieldsParamFactory.MakeListFieldsParam(new[] { "IX" }), flags: new[] { "0" }), paramBuilder.Build(),VistaSite);

            if (entries.Any())
            {
                this.StartTime = Converters.ToDateTime(entries[0].Fields[0].Value);
            }
        }

        #endregion

        #region InitEndTime

        /// <summary>
        /// Runs the same one-entry query as `InitStartTime` with the "B" flag appended and takes
        /// the IX field of the entry returned. A value of 14:30:00 becomes 14:30:59.
        /// </summary>
        private void InitEndTime(ISession session)
        {
            var paramBuilder = new ListParamBuilder();
            paramBuilder.Number("1");
            paramBuilder.Index("AF");
            paramBuilder.AppendFlags("B");

            IEntryQuery entryQuery = TorsatraSessionFactory.SessionFactory.MakeEntryQuery(Client, VistaSite);
            IFieldsParamFactory fieldsParamFactory = TorsatraSessionFactory.SessionFactory.MakeFieldsParamFactory();

            IList<Entry> entries = entryQuery.List(new QueryParam(file: "100", listFields: fieldsParamFactory.MakeListFieldsParam(new[] { "IX" }), flags: new[] { "0" }), paramBuilder.Build(),VistaSite);

            if (entries.Any())
            {
                this.EndTime = Converters.ToDateTime(entries[0].Fields[0].Value);
                if (this.EndTime != null && this.EndTime.Value.Second == 0)
                {
                    // if the time is 0 then we are talking about the complete day and 
                    // need to work with .99 instead of .00
                    this.EndTime = this.EndTime.Value.AddSeconds(59);
                }
            }
        }
        #endregion

        #region NoResult

        /// <summary>
        /// Returns an empty array typed as `IList`, so calling `Add` on it throws
        /// `NotSupportedException`.
        /// </summary>
        private IList<OrderAction> NoResult()
        {
            return new OrderAction[0];
        }

        #endregion

        #region AddOrdersFilterByOrderableItems

        /// <summary>
        /// For every item chunk and every day partial, pages through "AF" with the combined screen
        /// and adds the orders through `AddToResult`. It throws when `OrderableItemsIen` is null.
        /// </summary>
        private void AddOrdersFilterByOrderableItems(
            ISession session,
            HashSet<string> distinctOrders,
            List<OrderAction> result)
        {
            if (this.OrderableItemsIen == null)
            {
                throw new InvalidOperationException();
            }

            var builder = new ListParamBuilder();
            builder.Index("AF");
            if (this.MaxCount != null)
            {
                builder.Number(this.MaxCount.Value.ToString());
            }

            // Limits each list call to one sub-entity and adds the "B" flag.
            var displayParam = new ListParamBuilder()
                .Number("1")
                .AppendFlags("B")
                .Build();

            // Room left for an item chunk so the whole screen stays under 400 characters. If the
            // fixed parts total 150 characters, each chunk gets under 250.
            int maxCount = 400 - StatusScreen.Length - this.patientScreen.Length - this.periodScreen.Length - QuitAppend.Length - CheckOrderableItems.Length;

            foreach (string screen in this.GetScreenFilterByOrderableItems(maxCount))
            {
                builder.Screen(this.GetOrderableItemsScreen(screen));
                var startAt = this.StartTime.Value.AddSeconds(-1);
                // Starts one second before `StartTime` only when that second is still on the same
                // day. Otherwise it starts empty, at the beginning of the partial, so a
                // `StartTime` of 00:00:00 starts empty.
                var startIen = startAt.Day == this.StartTime.Value.Day ? startAt.ToInternalFormat() : "";
                

                // After the first day, `startIen` is reset to empty, so later days are read from
                // their start.
                foreach (string part in GetPartDaysBetweenDates(this.StartTime.Value, this.EndTime.Value))
                {
                    builder.Partial(part);

                    var again = true;
                    while (again)
                    {
                        builder.From(startIen);

                        var added = 0;
                        IEnumerable<ListItem<OrderAction>> orders = null;

                        try
                        {
                            orders = session.ListAllSubEntities<OrderAction, Order>(builder.Build(), displayParam, "");
                            added = this.AddToResult(orders.Select(s => s.Entity), distinctOrders, result);
                        }
                        catch (Exception ex)
                        {
                            Tracer.TraceMessage(this.VistaSite.Name + " ListOrdersCommand by orderable items exception");
                            Tracer.TraceException(ex);
              
                            // The hour retry applies only to these two fault texts. Any other
                            // exception is rethrown after tracing.
                            if (ex.Message.Contains(Mdws_Query_Exception_Text_1)
                                || (ex.InnerException != null && ex.InnerException.Message.Contains(Mdws_Query_Exception_Text_1))
                                || ex.Message.Contains(Mdws_Query_Exception_Text_2)
                                || (ex.InnerException != null && ex.InnerException.Message.Contains(Mdws_Query_Exception_Text_2)))
                            {
                                var startHour = 0;
                                var endHour = 0;
                                // Every day uses the hour range of the whole window, not of the
                                // current day. 08:15 to 17:40 on one day gives hours 8 to 17, and
                                // any window spanning days gives 0 to 23.
                                GetStartEndHours(this.StartTime.Value, this.EndTime.Value, out startHour, out endHour);
                                Tracer.TraceMessage(this.VistaSite.Name + " - ListOrdersCommand by orderable items Partial: " + part + " StartHour: " + startHour + " EndHour: " + endHour);

                                string partWithHour = null;
                                for (int hour = startHour; hour <= endHour; hour++)
                                {
                                    // Hours are zero-padded to two digits, so the hour partial is
                                    // the day part followed by ".05" or ".14".
                                    if (hour < 10)
                                    {
                                        partWithHour = part + ".0" + hour.ToString();
                                    }
                                    else
                                    {
                                        partWithHour = part + "." + hour.ToString();
                                    }
                                    builder.Partial(partWithHour);
                                    builder.From(startIen);
                                    var hourAgain = true;
                                    while (hourAgain)
                                    {
                                        try
                                        {
                                            orders = session.ListAllSubEntities<OrderAction, Order>(builder.Build(), displayParam, "");
                                            var hourAdded = this.AddToResult(orders.Select(s => s.Entity), distinctOrders, result);

                                            Tracer.TraceMessage("ListOrdersCommand with part: " + partWithHour + " Result count: " + ((orders != null)? orders.Count().ToString() : "0"));
                                            // Paging within an hour continues only on a full page
                                            // that added new orders. It resumes one second before
                                            // the `DateTimeOrdered` of the last order on that
                                            // page.
                                            hourAgain = this.MaxCount == orders.Count() && hourAdded > 0;
                                            if (hourAgain)
                                            {
                                                builder.From(orders.Last().Entity.DateTimeOrdered.AddSeconds(-1).ToInternalFormat());
                                            }
                                        }
                                        catch (Exception hourEx)
                                        {
                                            Tracer.TraceMessage(this.VistaSite.Name + " - ListOrdersCommand by orderable items Exception for partial with hour: " + partWithHour);
                                            Tracer.TraceException(hourEx);
                                            throw hourEx;
                                        }
                                    }
                                }
                                
                                // Leaves the paging loop of this day once its hours are done, and
                                // moves on to the next day partial.
                                break;
                            }
                            else 
                            {
                                throw ex;
                            }
                        }

                        logger.LogFormat(TorsatraLogger.Level.TRACE, "AddOrdersFilterByOrderableItems: count - {0} day {1}", added, part);
                        // Paging stops when a page is short or added nothing new. `orders` is
                        // always set here, because a failed request either breaks or throws.
                        again = (this.MaxCount == orders.Count() && added > 0);
                        if (again)
                        {
                            var time = result.Last().DateTimeOrdered;
                            // Resuming one second earlier fetches orders in the same second again,
                            // and `distinctOrders` drops them.
                            startIen = time.AddSeconds(-1).ToInternalFormat();
                        }
                    }

                    startIen = string.Empty;
                }
            }
        }
        #endregion

        #region AddAnticipatedDischargeOrders

        /// <summary>
        /// Pages by day partial and by `MaxCount` like `AddOrdersFilterByOrderableItems`, but with
        /// one screen and no item chunking. The sub-entity display step also applies
        /// `AnticipatedScreen`.
        /// </summary>
        private void AddAnticipatedDischargeOrders(
            ISession session,
            HashSet<string> distinctOrders,
            List<OrderAction> result)
        {
            var builder = new ListParamBuilder();
            builder.Index("AF");
            builder.Screen(this.GetScreenFilterByAnticipatedDischarge());

            if (this.MaxCount != null)
            {
                builder.Number(this.MaxCount.Value.ToString());
            }

            // Runs on sub-entry Y of order Y(1). It uppercases each .1 text line and sets b, c or
            // d for ANTICIPATE, PLANNED or DISCHARGE. M evaluates strictly left to right, so
            // "b!c&d" means (b or c) and d, the same rule `AddToResult` uses.
            const string AnticipatedScreen =
                "S a=Y(1),b=0,c=0,d=0,x=\"\" "
                + "F  S x=$O(^OR(100,a,8,Y,.1,x)) Q:x=\"\"  I x>0 S r=$ZCONVERT(^OR(100,a,8,Y,.1,x,0),\"U\") S b=b!(r[\"ANTICIPATE\""
                + "),c=c!(r[\"PLANNED\"),d=d!(r[\"DISCHARGE\") "
                + " I b!c&d Q";

            var displayParam = new ListParamBuilder()
                .Number("1")
                .AppendFlags("B")
                .Screen(AnticipatedScreen)
                .Build();

            var startAt = this.StartTime.Value.AddSeconds(-1);
            // Same start rule as the orderable-items pass: one second before `StartTime` only when
            // that second is on the same day.
            var startIen = startAt.Day == this.StartTime.Value.Day ? startAt.ToInternalFormat() : "";

            foreach (string part in GetPartDaysBetweenDates(this.StartTime.Value, this.EndTime.Value))
            {
                builder.Partial(part);

                var again = true;
                while (again)
                {
                    builder.From(startIen);

                    int added = 0;
                    IEnumerable<ListItem<OrderAction>> orders = null;
                    try
                    {
                        orders = session.ListAllSubEntities<OrderAction, Order>(builder.Build(), displayParam, "");
                        added = this.AddToResult(orders.Select(s => s.Entity), distinctOrders, result);
                    }
                    catch (Exception ex)
                    {
                        Tracer.TraceMessage(this.VistaSite.Name + " ListOrdersCommand Anticipated exception");
                        Tracer.TraceException(ex);

                        // The same two fault texts trigger an hour-by-hour retry of this day, and
                        // anything else is rethrown.
                        if (ex.Message.Contains(Mdws_Query_Exception_Text_1)
                                || (ex.InnerException != null && ex.InnerException.Message.Contains(Mdws_Query_Exception_Text_1))
                                || ex.Message.Contains(Mdws_Query_Exception_Text_2)
                                || (ex.InnerException != null && ex.InnerException.Message.Contains(Mdws_Query_Exception_Text_2)))
                        {
                            var startHour = 0;
                            var endHour = 0;
                            // The hour range comes from the whole window, so a multi-day window
                            // retries hours 0 to 23.
                            GetStartEndHours(this.StartTime.Value, this.EndTime.Value, out startHour, out endHour);
                            Tracer.TraceMessage(this.VistaSite.Name + " - ListOrdersCommand Anticipated Partial: " + part + " StartHour: " + startHour + " EndHour: " + endHour);

                            string partWithHour = null;
                            for (int hour = startHour; hour <= endHour; hour++)
                            {
                                if (hour < 10)
                                {
                                    partWithHour = part + ".0" + hour.ToString();
                                }
                                else
                                {
                                    partWithHour = part + "." + hour.ToString();
                                }
                                builder.Partial(partWithHour);
                                builder.From(startIen);
                                var hourAgain = true;
                                while (hourAgain)
                                {
                                    try
                                    {
                                        orders = session.ListAllSubEntities<OrderAction, Order>(builder.Build(), displayParam, "");
                                        var hourAdded = this.AddToResult(orders.Select(s => s.Entity), distinctOrders, result);
                                        // Continues while a page is full and added new orders,
                                        // resuming one second before the last returned order's
                                        // time.
                                        hourAgain = this.MaxCount == orders.Count() && hourAdded > 0;
                                        if (hourAgain)
                                        {
                                            builder.From(orders.Last().Entity.DateTimeOrdered.AddSeconds(-1).ToInternalFormat());
                                        }
                                    }
                                    catch (Exception hourEx)
                                    {
                                        Tracer.TraceMessage(this.VistaSite.Name + " - ListOrdersCommand Anticipated Exception for partial with hour: " + partWithHour);
                                        Tracer.TraceException(hourEx);
                                        throw hourEx;
                                    }
                                }
                            }

                            break;
                        }
                        else
                            throw ex;
                    }

                    logger.LogFormat(TorsatraLogger.Level.TRACE, "AddAnticipatedDischargeOrders: count - {0} day {1}", added, part);
                    // `MaxCount` null makes this false, so each partial is requested once.
                    again = (this.MaxCount == orders.Count() && added > 0);
                    if (again)
                    {
                        var time = result.Last().DateTimeOrdered;
                        startIen = time.AddSeconds(-1).ToInternalFormat();
                    }
                }

                // Later days start at the beginning of their partial.
                startIen = string.Empty;
            }
        }
        #endregion

        #region GetPartDaysBetweenDates
        /// <summary>
        /// Yields one partial per calendar day from midnight of `startTime` while the day is on or
        /// before `endTime`. 10:00 on one day to 09:00 the next gives two partials.
        /// </summary>
        public static IEnumerable<string> GetPartDaysBetweenDates(DateTime startTime, DateTime endTime)
        {
            for (DateTime time = startTime.Date; time <= endTime; time = time.AddDays(1))
            {
                yield return GetDayPart(time);
            }
        }
        #endregion

        #region GetDayPart
        /// <summary>
        /// The first seven characters of `ToInternalFormat` are the day prefix used with `Partial`,
        /// and the hour retry appends ".HH" to it.
        /// </summary>
        public static string GetDayPart(DateTime time)
        {
            return time.ToInternalFormat().Substring(0, 7);
        }
        #endregion

        #region Execute

        /// <summary>
        /// Missing times are filled from the index. The method returns an empty result if either
        /// time is still missing or the start is after the end. Otherwise it builds both screen
        /// fields and runs the orderable-items pass before the anticipated-discharge pass. That
        /// order matters: both passes share `distinctOrders` and `result`, so discharge text found
        /// in the second pass replaces entries added by the first.
        /// </summary>
        public IList<OrderAction> Execute(ISession session)
        {
            if (this.StartTime == null)
            {
                this.InitStartTime(session);
            }
            if (this.EndTime == null)
            {
                this.InitEndTime(session);
            }

            if (this.StartTime == null || this.EndTime == null || this.StartTime.Value > this.EndTime.Value)
            {
                return this.NoResult();
            }

            // Screen by period
            // Associate with the date-time order HAS PRECEDENCE over the order SET
            // The fingerprint for an OrderAction is the date-time order

            // S v=$P(^OR(100,Y,8,a,0),U,1) I <screen>
            this.periodScreen = new ScreenPeriodBuilder().Format(
                " S a=$P(^OR(100,Y,3),U,7),v=$P(^OR(100,Y,3),U,1) I a>0,{0} S v=$P(^OR(100,Y,8,a,0),U,1) I {0}")
                    .Variable("v")
                    .Build(this.StartTime, this.EndTime);

            // Both screen fields must be set before either add method runs, because the builders
            // read them.
            this.patientScreen = this.GetPatientScreen();

            var result = new List<OrderAction>();
            
            var distinctOrders = new HashSet<string>();
            this.AddOrdersFilterByOrderableItems(session, distinctOrders, result);
            this.AddAnticipatedDischargeOrders(session, distinctOrders, result);
            
            return result;
        }

        #endregion

        #region Methods

        /// <summary>
        /// Gives the hour span of the window when start and end fall on the same calendar day, and
        /// the full day 0 to 23 otherwise.
        /// </summary>
        private static void GetStartEndHours(DateTime startDate, DateTime endDate, out int startHour, out int endHour)
        {
            if (startDate.Year == endDate.Year && startDate.Month == endDate.Month && startDate.Day == endDate.Day)
            {
                startHour = startDate.Hour;
                endHour = endDate.Hour;
            }
            else 
            {
                startHour = 0;
                endHour = 23;
            }
        }

        #endregion

        /// <summary>
        /// Appended last to the anticipated-discharge screen. It uppercases the .1 text lines of
        /// action a, using the a, b, c and d that the period loop set to 0. It quits true when (b
        /// or c) and d.
        /// </summary>
        private string anticipatedScreen =
                "  I $D(^OR(100,Y,8,a,.1)) S x=0 F  S x=$O(^OR(100,Y,8,a,.1,x)) Q:x=\"\"  S r=$ZCONVERT(^OR(100,Y,8,a,.1,x,0),\"U\") S b=b!(r[\"ANTICIPATE\"),c=c!(r[\"PLANNED\"),d=d!(r[\"DISCHARGE\") I b!c&d Q";
        #endregion
    }
}
