/*
 * Builds the scheduler work list for the current domain. GetSchedulersCommand loads the domain's
 * VistA sites and visits each one twice, once for RPC and once for MDWS. For each method, the
 * site's data types are grouped by job calendar id, and one SchedulerData is created per (site,
 * method, calendar id). The dictionary shared across all these visits collects every site's
 * entries under their calendar id, and each key then becomes one CommandData.
 */
using System.Collections.Generic;
using System.Linq;
using TORSATRA.Facade;
using TORSATRA.Schedulers;
using TORSATRA.ServicesWrapper.Security;
using TORSATRA.Utils;
using TORSATRA.VistaIntegration.FacadeContracts;
using TORSATRA.VistaIntegration.FacadeContracts.Admin;
using VistASite = TORSATRA.VistaIntegration.FacadeContracts.VistASite;
using Connection = TORSATRA.VistaIntegration.VistA.VistAConnectionInfo;
using System;
using System.Configuration;
using VistaDataType = TORSATRA.Utils.VistaDataType;
namespace TORSATRA.VistaIntegration.Dal
{
    /// <summary>
    /// Pairs a scheduler (job calendar) id with the per-site, per-method SchedulerData entries that
    /// this scheduler drives.
    /// </summary>
    public struct CommandData
    {
        public readonly string SchedulerId;
        public readonly IEnumerable<SchedulerData> schedulerData;

        public CommandData(string schedulerId,
                           IEnumerable<SchedulerData> schedulerData)
        {
            this.SchedulerId = schedulerId;
            this.schedulerData = schedulerData;
        }


    }
}
namespace TORSATRA.VistaIntegration.Dal.Schedulers
{
    /// <summary>
    /// Data access for VistaIntegration Schedulers.
    /// </summary>
    public class SchedulerDal
    {
        private readonly string domain;

        private readonly ISessionFactory sessionFactory;

        public SchedulerDal(ISessionFactory sessionFactory)
        {
            this.sessionFactory = sessionFactory;
            // The domain is read once here and reused by every GetSchedulersCommand call on this
            // instance.
            domain = SecurityFactory.InstanceWindows.GetCurrentDomain();
        }

        /// <summary>
        /// Visitor method for VistaSites.
        /// </summary>
        /// <param name="site">
        /// The site.
        /// </param>
        private void OnVistASite(Dictionary<string, List<SchedulerData>> schedulersDicionary, VistASite site)
        {
            // The same connection info is passed to both passes, so the RPC and MDWS entries of
            // one site share it.
            Connection connectionInfo = ToConnectionInfo(site);
            AddSchedulerData(schedulersDicionary, site, connectionInfo, DataRetrievalMethod.RPC);
            AddSchedulerData(schedulersDicionary, site, connectionInfo, DataRetrievalMethod.MDWS);
        }

        /// <summary>
        /// Appends one SchedulerData per calendar id that has data types for this method; ids with
        /// no matching types get no entry and no list.
        /// </summary>
        private void AddSchedulerData(Dictionary<string, List<SchedulerData>> schedulersDicionary, VistASite site, Connection connectionInfo,
            DataRetrievalMethod dataRetrievalMethod)
        {
            // The MDWS endpoint is looked up in app settings under the key the site names; if that
            // key is absent, AppSettings yields null.
            var facadeVistaSite =new Data.VistASite(site.Id, site.Name, site.Number, site.TimeZone, ConfigurationManager.AppSettings[site.MdwsEndpointConfigKey]);
            
            // One session factory is made per call and shared by every SchedulerData created in
            // this pass.
            IVistASessionFactory sessionFactoryRpc =
                    sessionFactory.MakeSession(dataRetrievalMethod);
            Dictionary<string, VistaDataType> schedulerTypesDictionary = GetSchedulerTypesDictionary(site, dataRetrievalMethod);
            foreach(string schedulerId in schedulerTypesDictionary.Keys)
            {
                List<SchedulerData> schedulerDataList = null;
                // Get-or-create: the first site to use a calendar id creates its list, and later
                // sites and methods append to the same list.
                if (!schedulersDicionary.TryGetValue(schedulerId, out schedulerDataList))
                {
                    schedulerDataList = new List<SchedulerData>();
                    schedulersDicionary.Add(schedulerId, schedulerDataList);
                }
                VistaDataType vistaDataType = schedulerTypesDictionary[schedulerId];
                SchedulerData schedulerData = null;
                schedulerData = new SchedulerData(facadeVistaSite,
                                            connectionInfo, sessionFactoryRpc,
                                          vistaDataType);

                if (schedulerDataList != null && schedulerData !=null)
                {
                    schedulerDataList.Add(schedulerData);
                }
            }

        }


        /// <summary>
        /// Makes a RPC Configuration from a facteContract VirtASite
        /// </summary>
        /// <param name="site"></param>
        private Connection ToConnectionInfo(VistASite site)
        {
            
            // Built from the site's ODBC connection string, user and password.
            return new Connection(site.OdbcConnectionString,
                                          site.OdbcUser, site.OdbcPwd);
           
        }

        /// <summary>
        /// Génère un dictionnaire constitué :
        /// de clés qui sont les id de scheduler
        /// de valeurs qui sont la liste des vistaDataType par schduleurs
        /// </summary>
        private Dictionary<string, VistaDataType> GetSchedulerTypesDictionary(VistASite site,
            DataRetrievalMethod dataRetrivalMethod)
        {
            // Keys are job calendar ids and values are the OR of all data types on this method
            // using that calendar.
            Dictionary<string, VistaDataType> schdulerTypes;
            schdulerTypes = new Dictionary<string, VistaDataType>();
            foreach(var dataType in site.DataRetrievalDetails.Keys)
            {
                DataRetrieval dataRetrieval = site.DataRetrievalDetails[dataType];
                //si c'est les même protocoles au sens mdws et rpc
                if (dataRetrieval.DataRetrievalMethod == dataRetrivalMethod)
                {
                    
                    VistaDataType vdt = dataType;
                    string id = dataRetrieval.JobCalendar.Id;
                    VistaDataType schedulerDataTypes = VistaDataType.None;
                    // For a new id, TryGetValue leaves default(VistaDataType) (numeric zero), so
                    // the first type starts the combination. For example, types A and B both on
                    // calendar J1 with this method give J1 → A | B.
                    schdulerTypes.TryGetValue(id, out schedulerDataTypes);
                    schedulerDataTypes |= vdt;
                    schdulerTypes[id] = schedulerDataTypes;

                }
                                
            }
            return schdulerTypes;
        }

        /// <summary>
        /// Returns Scheduler Data.
        /// </summary>
        /// <returns>
        /// All Scheduler Data
        /// </returns>
        public IEnumerable<CommandData> GetSchedulersCommand()
        {

            // Sites are read fresh from configuration on every call.
            IList<VistASite> sites = FacadeManager.ConfigurationInterface.GetVistaSites(domain);
            // la clé est le scheduler id pour un job
            // la valeur est la liste des taches survolables
            // par ce job si vous êtes piqués par ce job vous
            // allez tous les visiter
            Dictionary<string, List<SchedulerData>> schedulersDictionary = new Dictionary<string, List<SchedulerData>>();
            sites.ForEach(s => OnVistASite(schedulersDictionary, s));

            // The projection is lazy, but the dictionary is already filled, so enumerating it only
            // wraps each key and list.
            return schedulersDictionary.Select(s => new CommandData(s.Key, s.Value));
        }



    }
}
