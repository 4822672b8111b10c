/*
 * At construction, reads every page of the scheduled admissions of the parameter's period and
 * gives them to one list processor that writes them.
 */
using System.Collections.Generic;
using TORSATRA.VistaIntegration.Data;
using TORSATRA.VistaIntegration.VistA;
using TORSATRA.VistaWorker2.Writer;

namespace TORSATRA.VistaIntegration.Operations.Concrete.EntryProcessors.WF
{
    /// <summary>Writes the admissions scheduled in the period.</summary>
    public class ScheduledAdmissionProcessor : MultipleEntryProcessor
    {
        public ScheduledAdmissionProcessor(IWriterManager writerManager, Parameter parameter, IVistAQuery query)
            : base(writerManager)
        {
            // No patient IEN is passed, so the admissions of all patients are read.
            var admissions = Pages.ReadAll(() => query.GetScheduledAdmissions(parameter.StartDateParam, parameter.EndDateParam));
            InitEntriesProcessor(new List<IEntryProcessor> { new ListEntryProcessor<ScheduledAdmission>(writerManager, admissions) });
        }
    }
}
