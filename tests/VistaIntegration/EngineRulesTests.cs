/*
 * Tests rules of the VistA import engine with in-memory fakes: a no-op session, writers that
 * collect into one list, and an operation whose processors read queued pages. TestOperation drives
 * BaseOperation through ProcessTypes and records the parameter each type was built with and each
 * type's end event. The tests check those parameters for scheduled and manual runs, how paging
 * ends or fails, and how OperationManager queues a site's tasks of one type.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using TORSATRA.Utils;
using TORSATRA.VistaIntegration.Data;
using TORSATRA.VistaIntegration.Managers.Implementation;
using TORSATRA.VistaIntegration.Operations;
using TORSATRA.VistaIntegration.Operations.Concrete.EntryProcessors;
using TORSATRA.VistaIntegration.VistA;
using TORSATRA.VistaWorker2.Writer;
using TORSATRA.VistaWorker2.Writer.Implementation;
using Xunit;

namespace TORSATRA.Tests.VistaIntegration
{
    /// <summary>The rules the imports rest on: the period of each data type, one task of a type at a time per site, paging.</summary>
    public class EngineRulesTests
    {
        /// <summary>
        /// The one site that every TestOperation runs against.
        /// </summary>
        private static readonly VistASite Site = new VistASite("1", "SITE", "500", TimeZoneInfo.Utc, null);

        private class Session : IVistASession
        {
            /// <summary>
            /// Every member of this session does nothing.
            /// </summary>
            public void Open(VistAConnectionInfo connectionInfo) { }
            public void Close() { }
            public bool IsAlive() { return true; }
            public IVistAQuery MakeQuery() { return null; }
            public void Dispose() { }
        }

        /// <summary>Writes into a list; an entry "bad" cannot be written.</summary>
        private class Writers : IWriterManagerFactory, IWriterManager
        {
            /// <summary>
            /// Shared by every entity writer made here, so the writes of all types land in one
            /// ordered list.
            /// </summary>
            public readonly List<object> Written = new List<object>();
            public VistASite Site { get; private set; }
            public WriterUtils UtilsInstance { get { return null; } }
            /// <summary>
            /// Gives back itself, so Open records the site on the same object the test holds.
            /// </summary>
            public IWriterManager MakeWriter() { return this; }
            public void Open(VistASite site) { Site = site; }
            public void Close() { }
            public IEntityWriter<T> MakeEntityWriter<T>() { return new Writer<T>(Written); }
        }

        private class Writer<T> : IEntityWriter<T>
        {
            private readonly List<object> written;
            public Writer(List<object> written) { this.written = written; }
            public IVistaIntegrationLogChecker LogChecker { get; set; }
            /// <summary>
            /// Every entity is kept, and every write reports success.
            /// </summary>
            public bool Update(T entity) { written.Add(entity); return true; }
            public void Dispose() { }
        }

        /// <summary>Runs the given types with the given processors and keeps the parameter each got and each type's end.</summary>
        private class TestOperation : BaseOperation
        {
            private readonly Dictionary<VistaDataType, Func<Parameter, IEntryProcessor>> processors;
            public readonly Dictionary<VistaDataType, Parameter> Given = new Dictionary<VistaDataType, Parameter>();
            public readonly List<ParameterEventArgs> Ended = new List<ParameterEventArgs>();

            public TestOperation(Dictionary<VistaDataType, Func<Parameter, IEntryProcessor>> processors, params Parameter[] parameters)
                : base(Site, parameters)
            {
                this.processors = processors;
                // TypeUpdated is raised as each type ends. Its arguments carry the state and the
                // number of entries read.
                TypeUpdated += (s, e) => Ended.Add(e);
            }

            /// <summary>
            /// For each type, the callback gets a factory. The factory stores the parameter that
            /// BaseOperation hands it in Given before building the processor, so Given shows the
            /// period the engine worked out.
            /// </summary>
            protected override void ProcessTypes(ProcessTypeCallback callback)
            {
                foreach (var processor in processors)
                    callback(processor.Key, p => processor.Value(Given[processor.Key] = p));
            }

            public TestOperation Run(Writers writers = null)
            {
                // If no writers are given, a fresh list is used.
                Run(new Session(), writers ?? new Writers(), CancellationToken.None);
                return this;
            }
        }

        /// <summary>
        /// Each read takes the next queued page, and a null page ends the read. For example, pages
        /// {a,b}, {}, {c}, null read three entries, because an empty page does not end it. If the
        /// queue runs out first, Dequeue throws InvalidOperationException.
        /// </summary>
        private static IEntryProcessor Paged(Parameter parameter, IWriterManager writers, params IList<object>[] pages)
        {
            var processor = new SingleEntryProcessor<object>(writers, parameter);
            var next = new Queue<IList<object>>(pages);
            processor.Init(p => next.Dequeue());
            return processor;
        }

        [Fact]
        public void AScheduledRunGetsThePeriodOfEachDataTypeAndAManualRunTheGivenOne()
        {
            DateTime start = DateTime.UtcNow.AddDays(-2), end = DateTime.UtcNow.AddHours(-1), now = DateTime.UtcNow;
            // Now cut to the minute, so the computed ends can be checked within a one-minute
            // range.
            DateTime minute = new DateTime(now.Year, now.Month, now.Day, now.Hour, now.Minute, 0);
            var types = new[] { VistaDataType.Specialty, VistaDataType.Order, VistaDataType.PatientMovementInOut, VistaDataType.ProgressNote, VistaDataType.MedicationAdministration };
            var writers = new Writers();
            // The cast makes null a single page rather than the whole params array, so each
            // processor's first read ends at once. Each call builds a fresh dictionary.
            Func<Dictionary<VistaDataType, Func<Parameter, IEntryProcessor>>> none = () => types.ToDictionary(t => t, t => (Func<Parameter, IEntryProcessor>)(p => Paged(p, writers, (IList<object>)null)));

            // The workflow types run under the WorkFlowTypes parameter.
            var scheduled = new TestOperation(none(), new Parameter(VistaDataType.Specialty, start, end) { JobLaunchType = JobLaunchType.Scheduler },
                new Parameter(VistaDataType.WorkFlowTypes, start, end) { JobLaunchType = JobLaunchType.Scheduler }).Run(writers).Given;
            Assert.Equal(start, scheduled[VistaDataType.Specialty].StartDateParam);
            // A scheduled Specialty keeps its start, but its end becomes now.
            Assert.InRange(scheduled[VistaDataType.Specialty].EndDateParam.Value, minute, minute.AddMinutes(1));
            // Orders end one month after now, and movements start 30 days before now.
            Assert.InRange(scheduled[VistaDataType.Order].EndDateParam.Value, minute.AddMonths(1), minute.AddMonths(1).AddMinutes(1));
            Assert.InRange(scheduled[VistaDataType.PatientMovementInOut].StartDateParam.Value, minute.AddDays(-30), minute.AddDays(-30).AddMinutes(1));
            // Progress notes start three hours before the given start, and medication
            // administration keeps the given end.
            Assert.Equal(start.AddHours(-3), scheduled[VistaDataType.ProgressNote].StartDateParam);
            Assert.Equal(end, scheduled[VistaDataType.MedicationAdministration].EndDateParam);

            // A manual run gives only the workflow parameter.
            var manual = new TestOperation(none(), new Parameter(VistaDataType.WorkFlowTypes, start, end) { JobLaunchType = JobLaunchType.Manual }).Run(writers).Given;
            // Skip(1) leaves out Specialty, which has no parameter here. Every workflow type gets
            // exactly the given start and end.
            Assert.All(types.Skip(1), t => Assert.Equal(new DateTime?[] { start, end }, new[] { manual[t].StartDateParam, manual[t].EndDateParam }));
        }

        [Fact]
        public void EveryPageIsWrittenUntilTheReadEndsAndAFailingReadFailsItsTypeOnly()
        {
            var writers = new Writers();
            var operation = new TestOperation(new Dictionary<VistaDataType, Func<Parameter, IEntryProcessor>>
            {
                { VistaDataType.Specialty, p => Paged(p, writers, new object[] { "a", "b" }, new object[0], new object[] { "c" }, null) },
                { VistaDataType.FacilityMovementType, p => Paged(p, writers, new object[] { "d" }) },
                { VistaDataType.RoomBed, p => Paged(p, writers, new object[] { "e" }, null) },
            }, new Parameter(VistaDataType.Specialty, null, null), new Parameter(VistaDataType.FacilityMovementType, null, null), new Parameter(VistaDataType.RoomBed, null, null));
            // ToDictionary throws if a type ends twice, so each type must end exactly once.
            var ended = operation.Run(writers).Ended.ToDictionary(e => e.Parameter.Type);

            // "d" is written although its type then fails, because each page is written as soon as
            // it is read.
            Assert.Equal(new object[] { "a", "b", "c", "d", "e" }, writers.Written);
            Assert.Equal(ParameterEventArgs.OperationState.Succeeded, ended[VistaDataType.Specialty].State);
            // Three entries read: 2 + 0 + 1.
            Assert.Equal(3, ended[VistaDataType.Specialty].RetrievedEntries);
            // The movement types' second page cannot be read (here the pages are over without an end).
            Assert.Equal(ParameterEventArgs.OperationState.Failed, ended[VistaDataType.FacilityMovementType].State);
            // A type after the failed one still succeeds, so the failure stays with its type.
            Assert.Equal(ParameterEventArgs.OperationState.Succeeded, ended[VistaDataType.RoomBed].State);
        }

        [Fact]
        public void ASitesTaskOfATypeWaitsForTheOneRunningAndOthersDoNot()
        {
            var manager = new OperationManager();
            // The tasks are created but not started, so any task that runs was started by the
            // manager.
            Func<Task> task = () => new Task(() => { });
            Task first = task(), second = task(), otherType = task(), otherSite = task();
            manager.RunOperation("1", first, VistaDataType.Patient);
            manager.RunOperation("1", second, VistaDataType.Patient);
            manager.RunOperation("1", otherType, VistaDataType.Specialty);
            manager.RunOperation("2", otherSite, VistaDataType.Patient);

            // Another type at the same site, or the same type at another site, runs beside the
            // first task.
            Assert.True(Task.WaitAll(new[] { first, otherType, otherSite }, 5000));
            // The second Patient task of site 1 waits, unstarted, behind the first.
            Assert.Equal(TaskStatus.Created, second.Status);
            // Ending the first task returns its type and site as "Patient_1" and lets the queued
            // task start.
            Assert.Equal("Patient_1", manager.EndRunTask("1", first));
            Assert.True(second.Wait(5000));
            // Ending a task the manager does not know returns "None".
            Assert.Equal("None", manager.EndRunTask("1", task()));
        }
    }
}
