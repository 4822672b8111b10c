using System.Collections.Generic;
using System.Linq;
using TORSATRA.DataContracts;
using TORSATRA.VistaIntegration.Data;
using TORSATRA.VistaIntegration.LogCheckers;
using TORSATRA.VistaIntegration.VistA;
using TORSATRA.VistaWorker2.Writer;

namespace TORSATRA.VistaIntegration.Operations.Concrete.EntryProcessors.WF
{
    /// <summary>
    /// Writes the patient movements of the period, all pages read first and written in the order
    /// they were entered, so that an admission is written before the movements that follow it.
    /// </summary>
    public class PatientMovementProcessor : MultipleEntryProcessor
    {
        public PatientMovementProcessor(IWriterManager writerManager, Parameter parameter, IVistAQuery query)
            : base(writerManager)
        {
            var movements = Pages.ReadAll(() => query.GetPatientMovements(parameter.StartDateParam, parameter.EndDateParam));

            InitEntriesProcessor(new List<IEntryProcessor> { new ListEntryProcessor<PatientMovement>(writerManager, movements.OrderBy(m => m.EnteredOnDateTime).ToList()) });
            InitLogCheck(new HashSetLogChecker(movements.Select(m => new VistaIntegrationLog { File = "PM", Ien = m.IEN }).ToList(), writerManager.Site.Name));
        }
    }
}
