/*
 * Loads the `BedSwitch` entity for each patient movement IEN with `session.Get`, passing the IEN
 * with a trailing comma. Movements that are not found are logged at INFO and skipped, so the
 * result can be shorter than the input.
 */
namespace TORSATRA.VistaIntegration.Mdws.Commands.WF
{
    #region using

    using System.Collections.Generic;
    using System.Linq;

    using TORSATRA.Utils;
    using TORSATRA.VistaIntegration.Data.WF;

    using Mdws2ORM;
    using Mdws2ORM.Core.Builders;

    #endregion

    internal class ListBedSwitchCommand
    {
        #region Public Properties

        public IEnumerable<string> PatientMovementsIEn { get; set; }

        #endregion

        #region Public Methods and Operators

        public List<BedSwitch> Execute(Mdws2ORM.ISession session)
        {
            // `Count()` enumerates the sequence once to size the list, and the `foreach`
            // enumerates it again.
            var list = new List<BedSwitch>(this.PatientMovementsIEn.Count());
            foreach (var patientMovementsIEn in this.PatientMovementsIEn)
            {
                var bedSrwitch = session.Get<BedSwitch>(GetParamBuilder.DefaultParam, patientMovementsIEn + ",");
                if (bedSrwitch == null)
                {
                    // A new logger is created for each movement that is not found.
                    var logger = new TorsatraLogger("ListBedSwitchCommand");
                    logger.LogFormat(
                        TorsatraLogger.Level.INFO, "Patient Movement with ien {0} was not found", patientMovementsIEn);
                }
                else
                {
                    list.Add(bedSrwitch);
                }
            }

            return list;
        }

        #endregion
    }
}
