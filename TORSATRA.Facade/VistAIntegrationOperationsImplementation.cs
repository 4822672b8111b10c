/*
 * Adapts facade-contract VistA sites and data types to their data-contract forms and forwards
 * them. On-demand runs and connection tests go to TORSATRAFactory.VistaQueryClient, and job log
 * queries go to TORSATRAFactory.BedManagerQueryClient, with each result translated back by
 * BMQueryTranslator. The facade-contract overloads of RunOnDemand and TestConnection build a
 * data-contract site with GetVistaSite and call the data-contract overloads, which do the
 * forwarding. Every method except FilterBPLastRun wraps its work in an IWTrace entry and exit,
 * with the exit in a finally block so it is recorded even when the call throws.
 */
using System;
using System.Collections.Generic;
using System.ServiceModel;
using TORSATRA.FaultContracts;
using TORSATRA.ServicesWrapper.BMService;
using DataContractVistASite = TORSATRA.DataContracts.VistASite;
using DataContractVDTs = TORSATRA.Utils.VistaDataType;
using UtilsVistaDataType = TORSATRA.Utils.VistaDataType;
using VistaDataType = TORSATRA.VistaIntegration.FacadeContracts.Admin.VistaDataType;
using TORSATRA.VistaIntegration.FacadeContracts;
using TORSATRA.VistaIntegration.FacadeContracts.Admin;
using System.Linq;
using TORSATRA.Facade.Service;
using TORSATRA.Facade.Translators;
using TORSATRA.Utils;
using MinoTia.Tracing;

namespace TORSATRA.Facade
{
    namespace Implementation
    {
        /// <summary>
        /// Holds no state; each call builds what it needs and hands it to a client obtained from
        /// TORSATRAFactory.
        /// </summary>
        public class VistAIntegrationOperationsImplementation : IVistAIntegrationOperations
        {
            /// <summary>
            /// Run the VistA query process on demand
            /// </summary>
            /// <param name="site">VistA site</param>
            /// <param name="types">data types</param>
            /// <param name="startDate">start date</param>
            /// <param name="endDate">end date</param>
            /// <param name="retrievalMethod">data retrieval method (ODBC|RPC)</param>
            public void RunOnDemand(VistASite site, VistaDataType types, DateTime? startDate, DateTime? endDate, DataRetrievalMethod retrievalMethod)
            {
                DateTime beforeTime = DateTime.UtcNow;
                if (IWTrace.IsEntryEnabled)
                {
                    IWTrace.Entry(System.Reflection.MethodBase.GetCurrentMethod(),
                        beforeTime);
                }
                try
                {
                    // The site is converted before any remote call, so a site with a null TimeZone
                    // fails here without contacting VistA.
                    TORSATRA.DataContracts.VistASite vistaSite = GetVistaSite(site, retrievalMethod);
                    // The facade VistaDataType converts to the Utils type by plain assignment
                    // here, whereas FilterLogData casts it explicitly.
                    DataContractVDTs dataContractVDTs = types;
                    // Resolves to the overload taking DataContractVistASite, which performs the
                    // remote call.
                    this.RunOnDemand(vistaSite, dataContractVDTs, startDate, endDate, retrievalMethod);
                }
                finally
                {
                    if (IWTrace.IsExitEnabled)
                    {
                        IWTrace.Exit(System.Reflection.MethodBase.GetCurrentMethod(),
                            DateTime.UtcNow, beforeTime);
                    }
                }
            }

            /// <summary>
            /// Test the connection between the VistA system and EHRMT
            /// </summary>
            /// <param name="site">VistA site</param>
            /// <param name="retrievalMethod">data retrieval method (ODBC|RPC)</param>
            /// <returns>Error message</returns>
            public string TestConnection(VistASite site, DataRetrievalMethod retrievalMethod)
            {
                DateTime beforeTime = DateTime.UtcNow;
                if (IWTrace.IsEntryEnabled)
                {
                    IWTrace.Entry(System.Reflection.MethodBase.GetCurrentMethod(),
                        beforeTime);
                }
                try
                {
                    // Only a VistAException fault is turned into a message; any other exception
                    // from the client passes on to the caller.
                    try
                    {
                        this.TestConnection(GetVistaSite(site, retrievalMethod), retrievalMethod);
                    }
                    catch (FaultException<VistAException> e)
                    {
                        // The fault's detail message is what the caller sees as the failure text.
                        return e.Detail.ErrorMessage;
                    }
                    // An empty string means the test call returned without a VistAException fault.
                    return string.Empty;
                }
                finally
                {
                    if (IWTrace.IsExitEnabled)
                    {
                        IWTrace.Exit(System.Reflection.MethodBase.GetCurrentMethod(),
                            DateTime.UtcNow, beforeTime);
                    }
                }
            }

           
            /// <summary>
            /// Copies name, time zone id, id, number and MDWS endpoint key for either retrieval
            /// method. A site whose TimeZone is null throws NullReferenceException here.
            /// </summary>
            private DataContractVistASite GetVistaSite(VistASite site, DataRetrievalMethod retrievalMethod)
            {
                DateTime beforeTime = DateTime.UtcNow;
                if (IWTrace.IsEntryEnabled)
                {
                    IWTrace.Entry(System.Reflection.MethodBase.GetCurrentMethod(),
                        beforeTime);
                }
                try
                {
                    DataContractVistASite vistaSite = new DataContractVistASite();
                    vistaSite.VistaName = site.Name;
                    vistaSite.TimeZoneId = site.TimeZone.Id;
                    vistaSite.Id = site.Id;
                    vistaSite.Number = site.Number;
                    vistaSite.MdwsEndpointConfigKey = site.MdwsEndpointConfigKey;
                    // Access code, verify code and connection string are filled from the ODBC
                    // settings only for ODBC; for any other method they stay as a new
                    // DataContractVistASite leaves them.
                    if (retrievalMethod == DataRetrievalMethod.ODBC)
                    {
                        vistaSite.AccessCode = site.OdbcUser;
                        vistaSite.VerifyCode = site.OdbcPassword;
                        vistaSite.ConnectionString = site.OdbcConnectionString;
                    }
                    return vistaSite;
                }
                finally
                {
                    if (IWTrace.IsExitEnabled)
                    {
                        IWTrace.Exit(System.Reflection.MethodBase.GetCurrentMethod(),
                            DateTime.UtcNow, beforeTime);
                    }
                }
            }

            /// <summary>
            /// Run the VistA query process on demand
            /// </summary>
            /// <param name="site">VistA site</param>
            /// <param name="types">data types</param>
            /// <param name="startDate">start date</param>
            /// <param name="endDate">end date</param>
            /// <param name="retrievalMethod">data retrieval method(ODBC | RPC)</param>
            public void RunOnDemand(DataContractVistASite site, DataContractVDTs types, DateTime? startDate, DateTime? endDate, DataRetrievalMethod retrievalMethod)
            {
                DateTime beforeTime = DateTime.UtcNow;
                if (IWTrace.IsEntryEnabled)
                {
                    IWTrace.Entry(System.Reflection.MethodBase.GetCurrentMethod(),
                        beforeTime);
                }
                try
                {
                    // The retrieval method is passed on with the site, even though GetVistaSite
                    // has already used it to choose which credentials to fill.
                    TORSATRAFactory.VistaQueryClient.RunOnDemand(site, types, startDate, endDate,retrievalMethod);
                }
                finally
                {
                    if (IWTrace.IsExitEnabled)
                    {
                        IWTrace.Exit(System.Reflection.MethodBase.GetCurrentMethod(),
                            DateTime.UtcNow, beforeTime);
                    }
                }
            }

            /// <summary>
            /// Test the connection between the VistA system and EHRMT
            /// </summary>
            /// <param name="site">VistA site</param>
            /// <param name="retrievalMethod">data retrieval method(ODBC | RPC)</param>
            public void TestConnection(DataContractVistASite site, DataRetrievalMethod retrievalMethod)
            {
                DateTime beforeTime = DateTime.UtcNow;
                if (IWTrace.IsEntryEnabled)
                {
                    IWTrace.Entry(System.Reflection.MethodBase.GetCurrentMethod(),
                        beforeTime);
                }
                try
                {
                   // Returns nothing itself; a failed test reaches callers only as an exception,
                   // which the string-returning overload turns into a message when it is a
                   // VistAException fault.
                   TORSATRAFactory.VistaQueryClient.TestConnection(site, retrievalMethod);
                }
                finally
                {
                    if (IWTrace.IsExitEnabled)
                    {
                        IWTrace.Exit(System.Reflection.MethodBase.GetCurrentMethod(),
                            DateTime.UtcNow, beforeTime);
                    }
                }
            }


            /// <summary>
            /// To filter the information of VistA clients
            /// </summary>
            /// <param name="vistaIds">vista unique ids</param>
            /// <param name="retrievalMethods">the list of data retrieving methods</param>
            /// <param name="dataTypes">data types</param>
            /// <param name="startDate">the start time of the period</param>
            /// <param name="endDate">the end time of the period</param>
            /// <param name="status">status of the client</param>
            /// <param name="pagingContext">the paging options</param>
            /// <param name="is_view_only_last_information">bool value to show the last run information</param>
            /// <returns></returns>
            public IList<JobLogInfo> FilterLogData(IList<string> vistaIds, IList<DataRetrievalMethod> retrievalMethods
                , IList<VistaDataType> dataTypes, DateTime startDate, DateTime? endDate, IList<JobStatus> status
                , PagingContext pagingContext, bool is_view_only_last_information)
            {
                DateTime beforeTime = DateTime.UtcNow;
                if (IWTrace.IsEntryEnabled)
                {
                    IWTrace.Entry(System.Reflection.MethodBase.GetCurrentMethod(),
                        beforeTime);
                }
                try
                {
                    // Each facade data type is cast to the Utils VistaDataType, and the client is
                    // queried with the other filters unchanged. Every returned record is then
                    // translated back to a facade JobLogInfo. A null dataTypes, or a null result
                    // from the client, throws ArgumentNullException from Select.
                    return TORSATRAFactory.BedManagerQueryClient.FilterLogData(vistaIds, retrievalMethods,
                        dataTypes.Select(vdt=>(TORSATRA.Utils.VistaDataType)vdt).ToList(),
                        startDate, endDate, status, pagingContext, is_view_only_last_information)
                        .Select(dcJLI => BMQueryTranslator.ToFacadeContract(dcJLI)).ToList();
                }
                finally
                {
                    if (IWTrace.IsExitEnabled)
                    {
                        IWTrace.Exit(System.Reflection.MethodBase.GetCurrentMethod(),
                            DateTime.UtcNow, beforeTime);
                    }
                }
            }

            /// <summary>
            /// To filter the last run information of BPs
            /// </summary>
            /// <param name="vistaId">vista unique id</param>
            /// <param name="retrievalMethod">data retrieval methods</param>
            /// <param name="dataTypes">list of vista data types</param>
            /// <param name="status">list of job status</param>
            /// <returns>the last dateTimeRun of BPs</returns>
            public DateTime? FilterBPLastRun(string vistaId, IList<DataRetrievalMethod> retrievalMethod, IList<VistaDataType> dataTypes, IList<JobStatus> status)
            {
                // Uses the same data type conversion as FilterLogData but returns the client's
                // value directly, with no trace entry or exit.
                return TORSATRAFactory.BedManagerQueryClient.FilterBPLastRun(vistaId, retrievalMethod,
                    dataTypes.Select(vdt => (TORSATRA.Utils.VistaDataType)vdt).ToList(), status);
            }
        }
    }
}
