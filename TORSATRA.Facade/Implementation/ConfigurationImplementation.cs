/*
 * Maps admin settings to and from a generic configuration store reached through the BMService
 * factory clients. The settings are VistASite connections, job calendars, EMS and event
 * notifications, sister-site groups, user profiles, bed board modules, facility and VistASettings,
 * the marquee, evacuation mode, and NumiEntry and whiteboard report schedules. Each setting lives
 * in one section of a Configuration whose SectionList maps a section key to a list of key/value
 * elements; the key is usually a prefix plus an id such as an upper-cased facility extension.
 * Readers treat a null SectionList as "nothing stored" and turn elements into objects through the
 * private Build helpers. Most writers read the same configuration, change or remove sections in
 * memory, set its owner fields and send the whole object back, and several then raise a refresh
 * flag whose failure is only traced. The class keeps no fields of its own, and most methods are
 * wrapped in IWTrace entry and exit calls.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Xml.Serialization;
using System.IO;
using System.Configuration;
using System.ServiceModel;
using System.Reflection;

using TORSATRA.ServicesWrapper.BMService;
using BMService = TORSATRA.ServicesWrapper.BMService;
using TORSATRA.ServicesWrapper.Security;
using TORSATRA.Utils;
using TORSATRA.Utils.Properties;
using TORSATRA.Facade.Data;
using Module = TORSATRA.Facade.Data.Module;
using TORSATRA.Facade.Data.Util;
using TORSATRA.Facade.Service;
using TORSATRA.Facade.Fault;

using MinoTia.HL7.ITS;
using MinoTia.HL7.V3.RIM;
using MinoTia.Tracing;

using TORSATRA.VistaIntegration.FacadeContracts;
using TORSATRA.VistaIntegration.FacadeContracts.Admin;
using VistaDataType = TORSATRA.Utils.VistaDataType;

namespace TORSATRA.Facade.Implementation
{
    /// <summary>
    /// Implementation for Admin's ConfigurationOperations service.
    /// </summary>
    public class ConfigurationImplementation : IConfigurationOperations
    {
        #region VistaSite -> DataContracts.Configuration

        /// <summary>
        /// Gets the collection of VistA sites from configurations.
        /// </summary>
        /// <param name="domainId">The domain's id.</param>
        /// <returns>A collection of VistaSites.</returns>
        public IList<VistASite> GetVistaSites(string domainId)
        {
            // The start time taken here is handed to both Entry and Exit, so the exit trace
            // receives the start and end times of the call. Most methods in this class repeat the
            // same pattern: take the start time, call Entry if enabled, do the work in try, and
            // call Exit in finally.
            DateTime methodStart = DateTime.UtcNow;
            
            // The enabled check comes first, so the reflection call MethodBase.GetCurrentMethod is
            // only made when entry tracing is switched on.
            if (IWTrace.IsEntryEnabled)
            {
                IWTrace.Entry(MethodBase.GetCurrentMethod(), methodStart);
            }

            // The finally block below runs on normal return and on exceptions alike, so a call
            // that fails part way still produces its exit trace.
            try
            {
                // The result list is created up front, so a domain with no stored sites returns an
                // empty list rather than null.
                var vistaSites = new List<VistASite>();

                // Calendars are loaded once before the site loop. Every site's
                // RetrievalDetailCalendar elements can then be resolved by id against the same
                // list without reading the calendar configuration again for each site.
                var calendars = BuildCalendarsFromConfig(domainId);

                // This call passes the prefix and an empty section id. The loop below treats every
                // section in the returned list as one site, whatever other text its key carries
                // after the prefix.
                var config = BMService.TORSATRAFactory.ConfigurationOperationsClientFromWCF.GetApplicationConfiguration(
                    domainId,
                    "VistASiteSettings " as string,
                    string.Empty);
                // When nothing has been stored for the prefix, the section list is null and the
                // loop is skipped.
                if (config.SectionList != null)
                {
                    foreach (var configSection in config.SectionList)
                    {
                        // Create the VistaSite and return it
                        var vistASite = new VistASite();
                        // The site id is the section key without the "VistASiteSettings " prefix,
                        // including its trailing space.
                        vistASite.Id = configSection.Key.Replace("VistASiteSettings ", string.Empty);
                        // The dictionary must exist before the element loop because
                        // BuildVistASiteFromConfiguration looks up and adds DataRetrieval entries
                        // in it without any null check.
                        vistASite.DataRetrievalDetails = new Dictionary<VistaDataType, DataRetrieval>();

                        // Each stored element fills one plain property or one part of a
                        // per-data-type DataRetrieval. The helper is told about the shared
                        // calendar list so it can attach calendar objects instead of raw ids.
                        foreach (var element in configSection.Value)
                        {
                            BuildVistASiteFromConfiguration(element, vistASite, calendars);
                        }
                        // Extract VistA Site Number from the MDWS configuration
                        vistASite.Number = FacadeManager.EntityInterface.GetVistaSite(new II(domainId, vistASite.Id)).Number;
                        vistaSites.Add(vistASite);
                    }
                }
                return vistaSites;
            }
            finally
            {
                if(IWTrace.IsExitEnabled)
                {
                    IWTrace.Exit(MethodBase.GetCurrentMethod(), DateTime.UtcNow, methodStart);
                }
            }
        }

        /// <summary>
        /// Returns every JobCalendar stored for the domain. It is a traced wrapper around
        /// BuildCalendarsFromConfig, which deserializes one calendar from the XML held in each
        /// JobCalendar section.
        /// </summary>
        public IList<JobCalendar> GetDefinedCalendars(string domainId)
        {
            DateTime methodStart = DateTime.UtcNow;

            if (IWTrace.IsEntryEnabled)
            {
                IWTrace.Entry(MethodBase.GetCurrentMethod(), methodStart);
            }

            try
            {
                return BuildCalendarsFromConfig(domainId);
            }
            finally
            {
                if (IWTrace.IsExitEnabled)
                {
                    IWTrace.Exit(MethodBase.GetCurrentMethod(), DateTime.UtcNow, methodStart);
                }
            }
        }

        /// <summary>
        /// Persists the calendar.
        /// </summary>
        /// <param name="calendar">The calendar.</param>
        /// <param name="domainId">The domain id.</param>
        public void SaveCalendar(JobCalendar calendar, string domainId)
        {
            DateTime methodStart = DateTime.UtcNow;

            if (IWTrace.IsEntryEnabled)
            {
                IWTrace.Entry(MethodBase.GetCurrentMethod(), methodStart);
            }

            try
            {
                // A blank id means a new calendar; the generated GUID then becomes part of its
                // section key.
                if (String.IsNullOrWhiteSpace(calendar.Id))
                {
                    // The new id is written back onto the caller's calendar before serialization,
                    // so both the stored XML and the caller's object carry the same generated id
                    // afterwards.
                    calendar.Id = Guid.NewGuid().ToString();
                }

                // Get the configuration for the current domain
                var configId = "JobCalendar " + calendar.Id;
                // The section key joins the prefix and the id, for example id "A1" gives
                // "JobCalendar A1". The read is scoped to that key, and the returned configuration
                // is changed in memory and then written back.
                var config = BMService.TORSATRAFactory.ConfigurationOperationsClientFromWCF.GetApplicationConfiguration(domainId, "JobCalendar ", configId);
                // The owner fields are set on every save, so the calendar is stored as
                // domain-level configuration with no user, whatever owner values the read
                // returned.
                config.ConfigType = TORSATRA.DataContracts.ConfigType.Domain;
                config.UserName = string.Empty;
                config.Domain = domainId;

                // A null list means no calendar section has been stored yet. Creating an empty
                // dictionary lets the same add-or-replace code below store the first calendar.
                if (config.SectionList == null)
                {
                    config.SectionList = new Dictionary<string, List<TORSATRA.DataContracts.Element>>();
                }
                
                var calendarXml = new StringBuilder();

                // XmlSerializer writes the public read/write members of JobCalendar. Any such
                // member added to the type therefore becomes part of the stored text and must stay
                // readable by the Deserialize call in BuildCalendarsFromConfig.
                var serializer = new XmlSerializer(typeof(JobCalendar));
                using (var stringWriter = new StringWriter(calendarXml))
                {
                    serializer.Serialize(stringWriter, calendar);
                    stringWriter.Flush();

                    var list = new List<TORSATRA.DataContracts.Element>();
                    // The element key is the calendar name, but readers use only the XML value,
                    // which holds the full calendar including its id.
                    list.Add(new TORSATRA.DataContracts.Element { Key = calendar.Name, Value = new ST(calendarXml.ToString()), FriendlyName = string.Empty });
                    // After this step the calendar's section holds exactly one element.
                    // BuildCalendarsFromConfig relies on that and reads the XML from Value[0].
                    if (config.SectionList.ContainsKey(configId))
                        config.SectionList[configId] = list;
                    else
                        config.SectionList.Add(configId, list);
                }

                // The modified configuration is sent back under the same prefix and key that were
                // used for the read.
                BMService.TORSATRAFactory.ConfigurationOperationsClientFromWCF.SetApplicationConfiguration(config, "JobCalendar ", configId);

                try
                {
                    // Schedulers are told to reload; a failure here is only traced and the
                    // calendar stays saved.
                    BMService.TORSATRAFactory.VistaQueryClient.SetRefreshSchedulersFlag();
                }
                catch (Exception ex)
                {
                    Tracer.TraceException(ex);
                }
            }
            finally
            {
                if(IWTrace.IsExitEnabled)
                {
                    IWTrace.Exit(MethodBase.GetCurrentMethod(), DateTime.UtcNow, methodStart);
                }
            }
        }

        /// <summary>
        /// Deletes the stored section of the calendar with the given id and then asks the
        /// schedulers to reload. NumiEntry and whiteboard sections that name this calendar are left
        /// in place, and BuildNumiEntries and BuildWhiteboardReportEntries throw when they meet a
        /// calendar id they cannot resolve.
        /// </summary>
        public void DeleteCalendar(string schedulerId, string domainId)
        {
            // Get the configuration
            var configId = "JobCalendar " + schedulerId;
            // Despite the parameter name, schedulerId is used as the calendar id in the section
            // key. For example, "A1" gives "JobCalendar A1", the key SaveCalendar wrote.
            var config = BMService.TORSATRAFactory.ConfigurationOperationsClientFromWCF.GetApplicationConfiguration(domainId, "JobCalendar ", configId);
            // With no stored sections, an empty dictionary is created so that the removal below
            // can run and an empty configuration can be written.
            if (config.SectionList == null)
                config.SectionList = new Dictionary<string, List<TORSATRA.DataContracts.Element>>();

            // Removing a missing key is a no-op, so deleting an unknown calendar still writes the
            // configuration and raises the refresh flag.
            config.SectionList.Remove(configId);
            // The owner fields are reset after the removal and before the write, so the stored
            // configuration stays domain-level with no user.
            config.ConfigType = TORSATRA.DataContracts.ConfigType.Domain;
            config.UserName = string.Empty;
            config.Domain = domainId;

            BMService.TORSATRAFactory.ConfigurationOperationsClientFromWCF.SetApplicationConfiguration(config, "JobCalendar ", configId);

            try
            {
                // The refresh flag is raised only after the write has returned, so the schedulers
                // reload a configuration in which the calendar is already gone.
                BMService.TORSATRAFactory.VistaQueryClient.SetRefreshSchedulersFlag();
            }
            catch (Exception ex)
            {
                Tracer.TraceException(ex);
            }

        }

        /// <summary>
        /// Persists the vista site.
        /// </summary>
        /// <param name="vistaSite">The vista site.</param>
        /// <param name="domainId">The domain id.</param>
        public void SaveVistASite(VistASite vistaSite, string domainId)
        {
            DateTime methodStart = DateTime.UtcNow;

            if (IWTrace.IsEntryEnabled)
            {
                IWTrace.Entry(MethodBase.GetCurrentMethod(), methodStart);
            }

            try
            {
                if (String.IsNullOrWhiteSpace(vistaSite.Id))
                {
                    // The generated id is assigned to the caller's object, so the caller learns
                    // the key under which the new site was stored.
                    vistaSite.Id = Guid.NewGuid().ToString();
                }

                // For example, id "SITE1" gives "VistASiteSettings SITE1". GetVistaSites strips
                // the same prefix, trailing space included, to recover "SITE1" as the site id.
                var configId = "VistASiteSettings " + vistaSite.Id;
                // Get the configuration for the current domain
                var config = BMService.TORSATRAFactory.ConfigurationOperationsClientFromWCF.GetApplicationConfiguration(domainId, "VistASiteSettings ", configId);
                // The owner fields are set before any sections change, so the whole configuration
                // is written back as domain-level with no user.
                config.ConfigType = TORSATRA.DataContracts.ConfigType.Domain;
                config.UserName = string.Empty;
                config.Domain = domainId;

                if (config.SectionList == null)
                {
                    config.SectionList = new Dictionary<string, List<TORSATRA.DataContracts.Element>>();
                }

                // This list replaces the stored element list of the site in full. Any stored
                // element that is neither carried over by a filter nor re-added below is therefore
                // dropped from storage.
                var elementList = new List<TORSATRA.DataContracts.Element>();

                // Two save modes share this method. With no retrieval details given, the stored
                // RetrievalDetail* elements are kept and the connection settings are replaced.
                if (vistaSite.DataRetrievalDetails == null)
                {
                    // Add the retrieval settings

                    if (config.SectionList.ContainsKey(configId))
                    {
                        // Only the stored elements whose key starts with "RetrievalDetail" are
                        // carried over here. All other settings are rebuilt from the vistaSite
                        // fields just below.
                        elementList.AddRange(GetVistaSiteSettingsRetrievalDetails(config.SectionList[configId]));
                    }

                    // Add the remaining settings
                    elementList.Add(new TORSATRA.DataContracts.Element { Key = "Name", Value = new ST(vistaSite.Name), FriendlyName = string.Empty });
                    // These keys are the cases the switch in BuildVistASiteFromConfiguration reads
                    // back. A key renamed here needs the same change there, or the value is
                    // silently ignored on read.
                    elementList.Add(new TORSATRA.DataContracts.Element { Key = "MDWSVistANumber", Value = new ST(vistaSite.Number), FriendlyName = string.Empty });
                    elementList.Add(new TORSATRA.DataContracts.Element { Key = "OdbcConnectionString", Value = new ST(vistaSite.OdbcConnectionString), FriendlyName = string.Empty });
                    elementList.Add(new TORSATRA.DataContracts.Element { Key = "OdbcPassword", Value = new ST(vistaSite.OdbcPassword), FriendlyName = string.Empty });
                    elementList.Add(new TORSATRA.DataContracts.Element { Key = "OdbcUser", Value = new ST(vistaSite.OdbcUser), FriendlyName = string.Empty });
                    // TimeZone must not be null here; its Id is written and read back with
                    // FindSystemTimeZoneById.
                    elementList.Add(new TORSATRA.DataContracts.Element { Key = "TimeZone", Value = new ST(vistaSite.TimeZone.Id), FriendlyName = string.Empty });
                    elementList.Add(new TORSATRA.DataContracts.Element { Key = "MDWSEndpointConfigKey", Value = new ST(vistaSite.MdwsEndpointConfigKey), FriendlyName = string.Empty });
                }
                else
                {
                    // Add the remaining settings

                    if (config.SectionList.ContainsKey(configId))
                    {
                        // Here it is the other way round: stored non-retrieval elements such as
                        // Name, the ODBC settings and TimeZone are kept as stored, and every
                        // retrieval detail is rewritten from the dictionary. A data type missing
                        // from the dictionary therefore loses its stored detail.
                        elementList.AddRange(GetVistaSiteSettingsConfiguration(config.SectionList[configId]));
                    }

                    // Each kept detail becomes three elements whose keys end in the VistaDataType
                    // name. For PatientsPendingBedPlacementList they are
                    // RetrievalDetailMethodPatientsPendingBedPlacementList,
                    // RetrievalDetailCalendarPatientsPendingBedPlacementList and
                    // RetrievalDetailIsHL7EnabledPatientsPendingBedPlacementList.
                    foreach (var retrievalDetail in vistaSite.DataRetrievalDetails)
                    {
                        // A NotSet method stores nothing for that data type, so it disappears from
                        // the saved site.
                        if (retrievalDetail.Value.DataRetrievalMethod != DataRetrievalMethod.NotSet)
                        {
                            // Adding an empty string turns the enum value into its name, which is
                            // the text Enum.TryParse in BuildVistASiteFromConfiguration parses
                            // back.
                            elementList.Add(
                                new TORSATRA.DataContracts.Element
                                {
                                    Key = "RetrievalDetailMethod" + retrievalDetail.Key,
                                    Value = new ST(retrievalDetail.Value.DataRetrievalMethod + string.Empty),
                                    FriendlyName = string.Empty
                                });

                            // A detail without a calendar stores an empty string as the calendar
                            // id. On read, that id finds no calendar unless one has an empty id,
                            // so JobCalendar comes back null.
                            elementList.Add(
                                new TORSATRA.DataContracts.Element
                                {
                                    Key = "RetrievalDetailCalendar" + retrievalDetail.Key,
                                    Value = new ST(retrievalDetail.Value.JobCalendar == null ? string.Empty : retrievalDetail.Value.JobCalendar.Id),
                                    FriendlyName = string.Empty
                                });

                            // Boolean.ToString gives "True" or "False", the only forms
                            // Boolean.Parse accepts when BuildVistASiteFromConfiguration reads
                            // this element back.
                            elementList.Add(
                                new TORSATRA.DataContracts.Element
                                {
                                    Key = "RetrievalDetailIsHL7Enabled" + retrievalDetail.Key,
                                    Value = new ST(retrievalDetail.Value.IsHL7Enabled.ToString()),
                                    FriendlyName = string.Empty
                                });
                        }
                    }
                }

                // The indexer both adds a new site and replaces an existing one.
                config.SectionList[configId] = elementList;

                // The site's section is written back under the same prefix and key used for the
                // read. The refresh call that follows uses the Windows-authenticated query client.
                BMService.TORSATRAFactory.ConfigurationOperationsClientFromWCF.SetApplicationConfiguration(config, "VistASiteSettings ", configId);
                try
                {
                    // Failure to signal the refresh is only traced, so the saved settings stand
                    // even when the query service cannot be reached.
                    BMService.TORSATRAFactory.VistaQueryClientWindows.SetRefreshVistACommandsFlag();
                }
                catch (Exception ex)
                {
                    Tracer.TraceException(ex);
                }
            }
            finally
            {
                if(IWTrace.IsExitEnabled)
                {
                    IWTrace.Exit(MethodBase.GetCurrentMethod(), DateTime.UtcNow, methodStart);
                }
            }
        }

        /// <summary>
        /// Deletes the vista site.
        /// </summary>
        /// <param name="domainId">The domain id.</param>
        /// <param name="vistSiteId">The vist site id.</param>
        public void DeleteVistaASite(string domainId, string vistSiteId)
        {
            DateTime methodStart = DateTime.UtcNow;

            if (IWTrace.IsEntryEnabled)
            {
                IWTrace.Entry(MethodBase.GetCurrentMethod(), methodStart);
            }

            try
            {
                // The key is built exactly as SaveVistASite builds it, so the same id addresses
                // the same section.
                var configId = "VistASiteSettings " + vistSiteId;

                // Get the configuration for the current domain
                var config = BMService.TORSATRAFactory.ConfigurationOperationsClientFromWCF.GetApplicationConfiguration(
                    domainId,
                    "VistASiteSettings ",
                    configId);

                // When nothing is stored for the key, the method returns without writing anything
                // and without a fault.
                if (config.SectionList != null)
                {
                    // Only the three retrieval elements for the patients-pending-bed-placement
                    // list are removed; the site section itself and its other elements stay
                    // stored. The indexer throws if a list is returned without this id.
                    var sectionToBeModified = config.SectionList[configId];
                    // Each lookup takes the first element with that exact key and gives null when
                    // there is none. The null checks below make the method succeed on a site that
                    // has no such detail, and with duplicate keys only the first copy is removed.
                    TORSATRA.DataContracts.Element patientsPendingBedPlacementListMethodDataRetrieval =
                        sectionToBeModified.Where(a => a.Key == "RetrievalDetailMethodPatientsPendingBedPlacementList")
                                           .FirstOrDefault();

                    TORSATRA.DataContracts.Element patientsPendingBedPlacementListCalendarDataRetrieval =
                        sectionToBeModified.Where(
                            a => a.Key == "RetrievalDetailCalendarPatientsPendingBedPlacementList").FirstOrDefault();

                    TORSATRA.DataContracts.Element patientsPendingBedPlacementListIsHL7EnabledDataRetrieval =
                        sectionToBeModified.Where(
                            a => a.Key == "RetrievalDetailIsHL7EnabledPatientsPendingBedPlacementList")
                                           .FirstOrDefault();

                    if (patientsPendingBedPlacementListMethodDataRetrieval != null)
                    {
                        sectionToBeModified.Remove(patientsPendingBedPlacementListMethodDataRetrieval);
                    }
                    if (patientsPendingBedPlacementListCalendarDataRetrieval != null)
                    {
                        sectionToBeModified.Remove(patientsPendingBedPlacementListCalendarDataRetrieval);
                    }
                    if (patientsPendingBedPlacementListIsHL7EnabledDataRetrieval != null)
                    {
                        sectionToBeModified.Remove(patientsPendingBedPlacementListIsHL7EnabledDataRetrieval);
                    }

                    config.SectionList[configId] = sectionToBeModified;

                    // The reduced section is saved under the site's own key. Unlike SaveVistASite,
                    // no refresh flag is raised after this write.
                    BMService.TORSATRAFactory.ConfigurationOperationsClientFromWCF.SetApplicationConfiguration(
                        config,
                        "VistASiteSettings ",
                        configId);
                }
            }
            finally
            {
                if(IWTrace.IsExitEnabled)
                {
                    IWTrace.Exit(MethodBase.GetCurrentMethod(), DateTime.UtcNow, methodStart);
                }
            }
        }

        /// <summary>
        /// Gets the vista site settings retrieval details.
        /// </summary>
        /// <param name="list">The list.</param>
        /// <returns></returns>
        private IEnumerable<TORSATRA.DataContracts.Element> GetVistaSiteSettingsRetrievalDetails(List<TORSATRA.DataContracts.Element> list)
        {
            DateTime methodStart = DateTime.UtcNow;

            if (IWTrace.IsEntryEnabled)
            {
                IWTrace.Entry(MethodBase.GetCurrentMethod(), methodStart);
            }

            try
            {
                var filteredList = new List<TORSATRA.DataContracts.Element>();

                // A null input gives an empty list, so SaveVistASite can pass the result straight
                // to AddRange.
                if (list == null)
                {
                    return filteredList;
                }

                foreach (var element in list)
                {
                    // All three retrieval key prefixes written by SaveVistASite begin with
                    // "RetrievalDetail", so this one test keeps every detail element. An element
                    // with a null key makes StartsWith throw.
                    if (element.Key.StartsWith("RetrievalDetail"))
                    {
                        filteredList.Add(element);
                    }
                }

                return filteredList;
            }
            finally
            {
                if(IWTrace.IsExitEnabled)
                {
                    IWTrace.Exit(MethodBase.GetCurrentMethod(), DateTime.UtcNow, methodStart);
                }
            }
        }

        /// <summary>
        /// Gets the vista site settings configuration.
        /// Filters elements prefixed by RetrievalDetail
        /// </summary>
        /// <param name="list">The list.</param>
        /// <returns>A collection of configuration elements otherwise RetrievalDetail</returns>
        private IEnumerable<TORSATRA.DataContracts.Element> GetVistaSiteSettingsConfiguration(List<TORSATRA.DataContracts.Element> list)
        {
            DateTime methodStart = DateTime.UtcNow;

            if (IWTrace.IsEntryEnabled)
            {
                IWTrace.Entry(MethodBase.GetCurrentMethod(), methodStart);
            }

            try
            {
                var filteredList = new List<TORSATRA.DataContracts.Element>();

                if (list == null)
                {
                    return filteredList;
                }

                foreach (var element in list)
                {
                    // This test is the exact opposite of the one in
                    // GetVistaSiteSettingsRetrievalDetails. The two filters split a section into
                    // two disjoint parts, so SaveVistASite can replace one part while keeping the
                    // other.
                    if (!element.Key.StartsWith("RetrievalDetail"))
                    {
                        filteredList.Add(element);
                    }
                }

                return filteredList;
            }
            finally
            {
                if(IWTrace.IsExitEnabled)
                {
                    IWTrace.Exit(MethodBase.GetCurrentMethod(), DateTime.UtcNow, methodStart);
                }
            }
        }

        #endregion

        #region EMS Notification -> DataContracts.Configuration

        /// <summary>
        /// Gets the EMS notification.
        /// </summary>
        /// <param name="domainId">The domain id.</param>
        /// <param name="facilityId">The facility id.</param>
        /// <returns>A collection of emsNotifications</returns>
        public List<EMSNotification> GetEMSNotifications(string domainId, II facilityId)
        {
            DateTime methodStart = DateTime.UtcNow;

            if (IWTrace.IsEntryEnabled)
            {
                IWTrace.Entry(MethodBase.GetCurrentMethod(), methodStart);
            }

            try
            {
                // The facility extension is upper-cased so section ids do not depend on how the
                // caller spelled it.
                var configId = "EMSNotification " + facilityId.extension.ToUpper();

                var emsNotifications = new List<EMSNotification>();
                // The facility-level id is passed as the prefix with an empty section key. The
                // loop below treats every section in the returned list as one location of this
                // facility.
                var config = BMService.TORSATRAFactory.ConfigurationOperationsClientFromWCF.GetApplicationConfiguration(
                    domainId,
                    configId,
                    string.Empty);
                EMSNotification emsNotification = null;

                if (config.SectionList != null)
                {
                    foreach (var configSection in config.SectionList)
                    {
                        // A fresh object is created per section, so a field stored for one
                        // location never leaks into the next one when that location lacks the
                        // element.
                        emsNotification = new EMSNotification();
                        // The location is the section key minus "EMSNotification <FACILITY> ",
                        // e.g. "EMSNotification ABC 3 West" gives "3 West".
                        emsNotification.Location = configSection.Key.Replace(configId + " ", string.Empty);

                        foreach (var element in configSection.Value)
                        {
                            // The builder ignores elements with keys it does not know. Fields with
                            // no stored element keep the defaults of a new EMSNotification.
                            BuildEMSNotificationFromConfiguration(element, emsNotification);
                        }

                        emsNotifications.Add(emsNotification);
                    }
                }

                return emsNotifications;
            }
            finally
            {
                if(IWTrace.IsExitEnabled)
                {
                    IWTrace.Exit(MethodBase.GetCurrentMethod(), DateTime.UtcNow, methodStart);
                }
            }
        }

        /// <summary>
        /// Gets the EMS notification.
        /// </summary>
        /// <param name="location">The location.</param>
        /// <param name="domainId">The domain id.</param>
        /// <param name="facilityId">The facility id.</param>
        /// <returns>An EMSNotification</returns>
        public EMSNotification GetEMSNotification(string location, string domainId, II facilityId)
        {
            DateTime methodStart = DateTime.UtcNow;

            if (IWTrace.IsEntryEnabled)
            {
                IWTrace.Entry(MethodBase.GetCurrentMethod(), methodStart);
            }

            try
            {
                var configMainId = string.Empty;
                EMSNotification emsNotification = null;

                // The builder yields two ids. For facility "abc" and location "3 West", the first
                // is "EMSNotification ABC", used as prefix, and the second, after the location is
                // appended, is "EMSNotification ABC 3 West", used as the section key.
                var sb = new StringBuilder();
                sb.Append("EMSNotification");
                sb.Append(' ');
                sb.Append(facilityId.extension.ToUpper());

                configMainId = sb.ToString();

                sb.Append(' ');
                sb.Append(location);

                TORSATRA.DataContracts.Configuration config =
                    BMService.TORSATRAFactory.ConfigurationOperationsClientFromWCF.GetApplicationConfiguration(
                        domainId,
                        configMainId,
                        sb.ToString());
                // A null list means this location has no stored notification, and the method
                // returns null. EMSNotificationExists relies on that null.
                if (config.SectionList != null)
                {
                    emsNotification = new EMSNotification();
                    // The location is taken from the argument rather than parsed from the key, so
                    // the result carries exactly the spelling the caller passed.
                    emsNotification.Location = location;

                    // When a list is returned it must contain this exact key, which includes the
                    // location as given, not upper-cased.
                    foreach (var element in config.SectionList[sb.ToString()])
                    {
                        BuildEMSNotificationFromConfiguration(element, emsNotification);
                    }
                }

                return emsNotification;
            }
            finally
            {
                if(IWTrace.IsExitEnabled)
                {
                    IWTrace.Exit(MethodBase.GetCurrentMethod(), DateTime.UtcNow, methodStart);
                }
            }
        }

        /// <summary>
        /// Saves the EMS notification.
        /// </summary>
        /// <param name="notification">The notification.</param>
        /// <param name="domainId">The domain id.</param>
        /// <param name="isNew">if set to <c>true</c> [is new].</param>
        /// <param name="facilityId">The facility id.</param>
        public void SaveEMSNotification(EMSNotification notification, string domainId, bool isNew, II facilityId)
        {
            DateTime methodStart = DateTime.UtcNow;

            if (IWTrace.IsEntryEnabled)
            {
                IWTrace.Entry(MethodBase.GetCurrentMethod(), methodStart);
            }

            try
            {
                var mainConfigId = string.Empty;
                var sb = new StringBuilder();
                sb.Append("EMSNotification");
                sb.Append(' ');
                sb.Append(facilityId.extension.ToUpper());

                mainConfigId = sb.ToString();

                sb.Append(' ');
                sb.Append(notification.Location);

                // The location is appended without upper-casing, unlike the facility part. "3
                // West" and "3 WEST" therefore address two different sections.
                var config = BMService.TORSATRAFactory.ConfigurationOperationsClientFromWCF.GetApplicationConfiguration(
                    domainId,
                    mainConfigId,
                    sb.ToString());
                // A returned section list means the notification exists; isNew must agree,
                // otherwise a fault is raised before anything is written.
                if (config.SectionList != null)
                {
                    if (isNew)
                    {
                        throw new ConfigurationFault(Resources.CONFIGURATION_EMS_NOTIFICATION_EXISTS);
                    }
                }
                else
                {
                    if (!isNew)
                    {
                        throw new ConfigurationFault(Resources.CONFIGURATION_EMS_NOTIFICATION_NOT_EXISTS);
                    }
                }

                // Get the configuration for the current domain
                config.ConfigType = TORSATRA.DataContracts.ConfigType.Domain;
                // The owner fields are set on every save, so an existing notification's
                // configuration is written back as domain-level with no user, whatever the read
                // returned.
                config.UserName = string.Empty;
                config.Domain = domainId;

                if (config.SectionList == null)
                {
                    config.SectionList = new Dictionary<string, List<TORSATRA.DataContracts.Element>>();
                }

                // All nine elements are written on every save and replace the location's section
                // as a whole. The e-mail addresses are wrapped as ST text, while the six flags
                // store the notification's values unchanged and are cast back to CD on read.
                var elementList = new List<TORSATRA.DataContracts.Element>();
                elementList.Add(
                    new TORSATRA.DataContracts.Element
                    {
                        Key = "EMSEmail",
                        Value = new ST(notification.EMSEmail),
                        FriendlyName = string.Empty
                    });
                elementList.Add(
                    new TORSATRA.DataContracts.Element
                    {
                        Key = "EMSDirty",
                        Value = notification.EMSDirty,
                        FriendlyName = string.Empty
                    });
                elementList.Add(
                    new TORSATRA.DataContracts.Element
                    {
                        Key = "EMSCleaned",
                        Value = notification.EMSCleaned,
                        FriendlyName = string.Empty
                    });
                elementList.Add(
                    new TORSATRA.DataContracts.Element
                    {
                        Key = "EMSBedControllerEmail",
                        Value = new ST(notification.BedControllerEmail),
                        FriendlyName = string.Empty
                    });
                elementList.Add(
                    new TORSATRA.DataContracts.Element
                    {
                        Key = "EMSBedControllerDirty",
                        Value = notification.BedControllerDirty,
                        FriendlyName = string.Empty
                    });
                elementList.Add(
                    new TORSATRA.DataContracts.Element
                    {
                        Key = "EMSBedControllerCleaned",
                        Value = notification.BedControllerCleaned,
                        FriendlyName = string.Empty
                    });
                elementList.Add(
                    new TORSATRA.DataContracts.Element
                    {
                        Key = "EMSVistaGroupMail",
                        Value = new ST(notification.VistaGroupMail),
                        FriendlyName = string.Empty
                    });
                elementList.Add(
                    new TORSATRA.DataContracts.Element
                    {
                        Key = "EMSVistaGroupDirty",
                        Value = notification.VistaGroupDirty,
                        FriendlyName = string.Empty
                    });
                elementList.Add(
                    new TORSATRA.DataContracts.Element
                    {
                        Key = "EMSVistaGroupCleaned",
                        Value = notification.VistaGroupCleaned,
                        FriendlyName = string.Empty
                    });
                // Add is used for a new entry so that an existing one with the same key throws
                // rather than being overwritten.
                if (isNew)
                {
                    config.SectionList.Add(sb.ToString(), elementList);
                }
                else
                {
                    // For an existing notification, the indexer replaces the stored list. No
                    // stored element is merged with the new ones.
                    config.SectionList[sb.ToString()] = elementList;
                }

                // The write uses the facility-level prefix and the location key, the same pair
                // used for the read above.
                BMService.TORSATRAFactory.ConfigurationOperationsClientFromWCF.SetApplicationConfiguration(
                    config,
                    mainConfigId,
                    sb.ToString());
            }
            finally
            {
                if(IWTrace.IsExitEnabled)
                {
                    IWTrace.Exit(MethodBase.GetCurrentMethod(), DateTime.UtcNow, methodStart);
                }
            }
        }

        /// <summary>
        /// Deletes the EMS notification.
        /// </summary>
        /// <param name="notification">The notification.</param>
        /// <param name="domainId">The domain id.</param>
        /// <param name="facilityId">The facility id.</param>
        public void DeleteEMSNotification(EMSNotification notification, string domainId, II facilityId)
        {
            DateTime methodStart = DateTime.UtcNow;

            if (IWTrace.IsEntryEnabled)
            {
                IWTrace.Entry(MethodBase.GetCurrentMethod(), methodStart);
            }

            try
            {
                var mainConfigId = string.Empty;
                var sb = new StringBuilder();
                sb.Append("EMSNotification");
                sb.Append(' ');
                sb.Append(facilityId.extension.ToUpper());

                mainConfigId = sb.ToString();

                sb.Append(' ');
                sb.Append(notification.Location);

                // Get the configuration for the current domain
                var config = BMService.TORSATRAFactory.ConfigurationOperationsClientFromWCF.GetApplicationConfiguration(
                    domainId,
                    mainConfigId,
                    sb.ToString());

                // In case the record exists, remove it...
                if (config.SectionList != null && config.SectionList.ContainsKey(sb.ToString()))
                {
                    // Only this location's section is removed. Other sections present in the
                    // returned configuration are written back unchanged.
                    config.SectionList.Remove(sb.ToString());

                    BMService.TORSATRAFactory.ConfigurationOperationsClientFromWCF.SetApplicationConfiguration(
                        config,
                        mainConfigId,
                        sb.ToString());
                }
                else
                {
                    // A missing section is reported as a fault rather than ignored.
                    // DeleteEventNotification differs: it only faults when the whole section list
                    // is null.
                    throw new ConfigurationFault(Resources.CONFIGURATION_EMS_NOTIFICATION_NOT_EXISTS);
                }
            }
            finally
            {
                if(IWTrace.IsExitEnabled)
                {
                    IWTrace.Exit(MethodBase.GetCurrentMethod(), DateTime.UtcNow, methodStart);
                }
            }
        }

        /// <summary>
        /// Checks whether the EMS notification exists.
        /// </summary>
        /// <param name="location">The location.</param>
        /// <param name="domainId">The domain id.</param>
        /// <param name="facilityId">The facility id.</param>
        /// <returns>True if the notification exists, else false</returns>
        public bool EMSNotificationExists(string location, string domainId, II facilityId)
        {
            DateTime methodStart = DateTime.UtcNow;

            if (IWTrace.IsEntryEnabled)
            {
                IWTrace.Entry(MethodBase.GetCurrentMethod(), methodStart);
            }

            try
            {
                // Existence is tested by a full read. Any exception from that read, such as a
                // returned list without the expected key, is passed to the caller instead of
                // giving false.
                EMSNotification emsNotification = GetEMSNotification(location, domainId, facilityId);
                if (emsNotification == null)
                {
                    return false;
                }
                return true;
            }
            finally
            {
                if(IWTrace.IsExitEnabled)
                {
                    IWTrace.Exit(MethodBase.GetCurrentMethod(), DateTime.UtcNow, methodStart);
                }
            }
        }

        #endregion

        #region EventNotification -> DataContracts.Configuration

        /// <summary>
        /// Gets the event notifications.
        /// </summary>
        /// <param name="domainId">The domain id.</param>
        /// <param name="facilityId">The facility id.</param>
        /// <returns>A collection of event notifications</returns>
        public List<EventNotification> GetEventNotifications(string domainId, II facilityId)
        {
            DateTime methodStart = DateTime.UtcNow;

            if (IWTrace.IsEntryEnabled)
            {
                IWTrace.Entry(MethodBase.GetCurrentMethod(), methodStart);
            }

            try
            {
                var mainConfigId = string.Empty;
                var sb = new StringBuilder();
                sb.Append("EventNotification");
                // A one-character string is appended here where the other builders append the char
                // ' '. Both produce the same single space, so the prefix lengths match.
                sb.Append(" ");
                sb.Append(facilityId.extension.ToUpper());

                mainConfigId = sb.ToString();

                var eventNotifications = new List<EventNotification>();
                // The facility-level id is used as the prefix with an empty key. The loop below
                // treats each returned section as one ward group of the facility.
                var config = BMService.TORSATRAFactory.ConfigurationOperationsClientFromWCF.GetApplicationConfiguration(
                    domainId,
                    sb.ToString(),
                    string.Empty);

                if (config.SectionList != null)
                {
                    // The query selects every dictionary entry unchanged. The entry's key is then
                    // used both to index the same list and to derive the ward group name.
                    IEnumerable<KeyValuePair<string, List<TORSATRA.DataContracts.Element>>> outsideQuery =
                        from item in config.SectionList
                        select item;

                    foreach (var entry in outsideQuery)
                    {
                        // Each element key has the form "<kind>_<event name>", so splitting on the
                        // first underscore and taking the second part groups the e-mail and notify
                        // elements of one event together. A key without an underscore makes the
                        // index 1 access throw.
                        IEnumerable<IGrouping<string, TORSATRA.DataContracts.Element>> insideQuery =
                            from item in config.SectionList[entry.Key]
                            group item by item.Key.Split(new char[] {'_'}, 2)[1]
                            into grp
                            select grp;

                        // The ward group name is whatever follows the facility prefix and one
                        // space; for a section key "EventNotification ABC North" and a prefix of
                        // "EventNotification ABC" (length 21), this takes from index 22 to the end
                        // and yields "North".
                        string wardGroupName = entry.Key.Substring(sb.Length + 1, entry.Key.Length - sb.Length - 1);

                        // One EventNotification is produced per distinct event name. A ward group
                        // with three events gives three results that share the same WardGroup
                        // value.
                        foreach (var elementGroup in insideQuery)
                        {
                            eventNotifications.Add(BuildEventNotificationFromConfiguration(elementGroup, wardGroupName));
                        }
                    }
                }
                return eventNotifications;
            }
            finally
            {
                if(IWTrace.IsExitEnabled)
                {
                    IWTrace.Exit(MethodBase.GetCurrentMethod(), DateTime.UtcNow, methodStart);
                }
            }
        }

        /// <summary>
        /// Gets the event notification.
        /// </summary>
        /// <param name="wardGroupName">Name of the ward group.</param>
        /// <param name="domainId">The domain id.</param>
        /// <param name="facilityId">The facility id.</param>
        /// <returns>An event notification object</returns>
        public IList<EventNotification> GetEventNotification(string wardGroupName, string domainId, II facilityId)
        {
            DateTime methodStart = DateTime.UtcNow;

            if (IWTrace.IsEntryEnabled)
            {
                IWTrace.Entry(MethodBase.GetCurrentMethod(), methodStart);
            }

            try
            {
                var mainConfigId = string.Empty;
                // The result is an empty list, not null, when nothing is stored.
                // EventNotificationExists treats an empty list as "does not exist".
                IList<EventNotification> eventNotifications = new List<EventNotification>();

                var sb = new StringBuilder();
                sb.Append("EventNotification");
                sb.Append(' ');
                sb.Append(facilityId.extension.ToUpper());

                mainConfigId = sb.ToString();

                sb.Append(' ');
                sb.Append(wardGroupName);

                TORSATRA.DataContracts.Configuration config =
                    BMService.TORSATRAFactory.ConfigurationOperationsClientFromWCF.GetApplicationConfiguration(
                        domainId,
                        mainConfigId,
                        sb.ToString());

                // When a list is returned, it must contain this ward group's key; the indexer
                // throws otherwise.
                if (config.SectionList != null)
                {
                    // Grouping by the text after the first '_' pairs the two elements of each
                    // event. For example, keys EventBedControllerEmail_Admit and
                    // EventBedControllerNotify_Admit form one group whose key is "Admit".
                    IEnumerable<IGrouping<string, TORSATRA.DataContracts.Element>> insideQuery =
                        from item in config.SectionList[sb.ToString()]
                        group item by item.Key.Split(new char[] { '_' }, 2)[1]
                        into grp
                        select grp;

                    foreach (var elementGroup in insideQuery)
                    {
                        eventNotifications.Add(BuildEventNotificationFromConfiguration(elementGroup, wardGroupName));
                    }
                }

                return eventNotifications;
            }
            finally
            {
                if(IWTrace.IsExitEnabled)
                {
                    IWTrace.Exit(MethodBase.GetCurrentMethod(), DateTime.UtcNow, methodStart);
                }
            }
        }

        /// <summary>
        /// Saves the event notification.
        /// </summary>
        /// <param name="eventsNotifications"> the events nootifications of the ward group.</param>
        /// <param name="domainId">The domain id.</param>
        /// <param name="isNew">if set to <c>true</c> [is new].</param>
        /// <param name="facilityId">The facility id.</param>
        /// <param name="wardGroupName">Name of the ward group dependent on the ward group name.</param>
        public void SaveEventNotification(IList<EventNotification> eventsNotifications, string domainId, bool isNew, II facilityId, string wardGroupName)
        {
            DateTime methodStart = DateTime.UtcNow;

            if (IWTrace.IsEntryEnabled)
            {
                IWTrace.Entry(MethodBase.GetCurrentMethod(), methodStart);
            }

            try
            {
                var mainConfigId = string.Empty;
                var sb = new StringBuilder();
                sb.Append("EventNotification");
                sb.Append(' ');
                sb.Append(facilityId.extension.ToUpper());

                mainConfigId = sb.ToString();

                sb.Append(' ');
                sb.Append(wardGroupName);

                // The read is scoped to this ward group's section. The same code path serves new
                // and existing groups, with no existence check before the write.
                var config = BMService.TORSATRAFactory.ConfigurationOperationsClientFromWCF.GetApplicationConfiguration(
                    domainId,
                    mainConfigId,
                    sb.ToString());

                // Get the configuration for the current domain
                config.ConfigType = TORSATRA.DataContracts.ConfigType.Domain;
                config.UserName = string.Empty;
                config.Domain = domainId;

                // Each notification contributes two elements, so n events give 2n elements. Two
                // events with the same name produce duplicate keys that fall into one group on
                // read, where First takes the first element of each kind.
                var elementList = new List<TORSATRA.DataContracts.Element>();
                foreach (EventNotification eventNotification in eventsNotifications)
                {
                    elementList.AddRange(BuildEventNotification(eventNotification));
                }

                // The indexer replaces the ward group's whole element list, so events left out of
                // the argument are dropped from storage.
                if (config.SectionList == null)
                {
                    config.SectionList = new Dictionary<string, List<TORSATRA.DataContracts.Element>>();
                    // Add on a freshly created dictionary cannot collide with an existing key.
                    config.SectionList.Add(sb.ToString(), elementList);
                }
                else
                {
                    config.SectionList[sb.ToString()] = elementList;
                }
                // The whole configuration is written under the facility-level prefix and the ward
                // group key, as read above.
                BMService.TORSATRAFactory.ConfigurationOperationsClientFromWCF.SetApplicationConfiguration(
                    config,
                    mainConfigId,
                    sb.ToString());
            }
            finally
            {
                if(IWTrace.IsExitEnabled)
                {
                    IWTrace.Exit(MethodBase.GetCurrentMethod(), DateTime.UtcNow, methodStart);
                }
            }
        }

        /// <summary>
        /// Deletes the event notification.
        /// </summary>
        /// <param name="domainId">The domain id.</param>
        /// <param name="facilityId">The facility id.</param>
        /// <param name="wardGroupName">Name of the ward group dependent on the ward group name.</param>
        public void DeleteEventNotification(string domainId, II facilityId, string wardGroupName)
        {
            DateTime methodStart = DateTime.UtcNow;

            if (IWTrace.IsEntryEnabled)
            {
                IWTrace.Entry(MethodBase.GetCurrentMethod(), methodStart);
            }

            try
            {
                var mainConfigId = string.Empty;
                var sb = new StringBuilder();
                sb.Append("EventNotification");
                sb.Append(' ');
                sb.Append(facilityId.extension.ToUpper());

                mainConfigId = sb.ToString();

                sb.Append(' ');
                sb.Append(wardGroupName);

                // Get the configuration for the current domain
                var config = BMService.TORSATRAFactory.ConfigurationOperationsClientFromWCF.GetApplicationConfiguration(
                    domainId,
                    mainConfigId,
                    sb.ToString());

                // Remove does not require the key to exist, so only a missing section list raises
                // the fault.
                if (config.SectionList != null)
                {
                    config.SectionList.Remove(sb.ToString());

                    // The result of Remove is not checked, so the configuration is written back
                    // even when the ward group key was not present.
                    BMService.TORSATRAFactory.ConfigurationOperationsClientFromWCF.SetApplicationConfiguration(
                        config,
                        mainConfigId,
                        sb.ToString());
                }
                else
                {
                    throw new ConfigurationFault(Resources.CONFIGURATION_EVENT_NOTIFICATION_NOT_EXISTS);
                }
            }
            finally
            {
                if(IWTrace.IsExitEnabled)
                {
                    IWTrace.Exit(MethodBase.GetCurrentMethod(), DateTime.UtcNow, methodStart);
                }
            }
        }

        /// <summary>
        /// Determines whether [is event notification exists] [the specified event notification].
        /// </summary>
        /// <param name="wardGroupName">Name of the ward group.</param>
        /// <param name="domainId">The domain id.</param>
        /// <param name="facilityId">The facility id.</param>
        /// <returns>
        ///   <c>True</c> if [is event notification exists] [the specified event notification]; otherwise, false.
        /// </returns>
        public bool EventNotificationExists(string wardGroupName, string domainId, II facilityId)
        {
            DateTime methodStart = DateTime.UtcNow;

            if (IWTrace.IsEntryEnabled)
            {
                IWTrace.Entry(MethodBase.GetCurrentMethod(), methodStart);
            }

            try
            {
                // The check goes through GetEventNotification, so a stored ward group whose
                // elements cannot be grouped or cast throws here instead of returning false.
                var eventNotificationList = GetEventNotification(wardGroupName, domainId,
                                                                 facilityId);
                // An empty list counts as not existing, same as null.
                if (eventNotificationList == null || eventNotificationList.Count == 0)
                {
                    return false;
                }
                return true;
            }
            finally
            {
                if(IWTrace.IsExitEnabled)
                {
                    IWTrace.Exit(MethodBase.GetCurrentMethod(), DateTime.UtcNow, methodStart);
                }
            }
        }

        #endregion

        #region Sister Site => DataContracts.Configuration

        /// <summary>
        /// Gets a collection of Sister Sites
        /// </summary>
        /// <returns>A  collection of sister sites</returns>
        public IList<SisterSitesGroup> GetSisterSites()
        {
            DateTime methodStart = DateTime.UtcNow;

            if (IWTrace.IsEntryEnabled)
            {
                IWTrace.Entry(MethodBase.GetCurrentMethod(), methodStart);
            }

            try
            {
                // The domain comes from the calling user's profile rather than from a parameter,
                // so the groups returned depend on who is calling.
                var domain = FacadeManager.UserInterface.GetProfile().Domain;
                // Get the configuration for the current domain
                var config =
                    BMService.TORSATRAFactory.ConfigurationOperationsClientFromWCF.GetApplicationConfiguration(
                        domain,
                        "Sister Sites" as string,
                        string.Empty);
                // Parsing goes through the private overload that SaveSisterSites also uses, so
                // both read and write see the groups in the same form.
                var ssites = GetSisterSites(config);

                return ssites;
            }
            finally
            {
                if(IWTrace.IsExitEnabled)
                {
                    IWTrace.Exit(MethodBase.GetCurrentMethod(), DateTime.UtcNow, methodStart);
                }
            }
        }

        /// <summary>
        /// Saves a sister site group
        /// </summary>
        /// <param name="recordNumber">The record actual number.</param>
        /// <param name="group">The group.</param>
        public void SaveSisterSites(int recordNumber, SisterSitesGroup group)
        {
            DateTime methodStart = DateTime.UtcNow;

            if (IWTrace.IsEntryEnabled)
            {
                IWTrace.Entry(MethodBase.GetCurrentMethod(), methodStart);
            }

            try
            {
                //Read the old sister site list
                var domain = FacadeManager.UserInterface.GetProfile().Domain;
                // The whole "Sister Sites" list is read, changed in memory and written back as a
                // whole. One call can therefore add, replace or delete a single group.
                var config =
                    BMService.TORSATRAFactory.ConfigurationOperationsClientFromWCF.GetApplicationConfiguration(
                        domain,
                        "Sister Sites",
                        string.Empty);
                // An empty Domain means the service returned a configuration that has never been
                // stored, so the owner fields are filled in before the first save.
                if (string.IsNullOrEmpty(config.Domain))
                {
                    // Set common stuff
                    config.ConfigType = TORSATRA.DataContracts.ConfigType.Domain;
                    config.UserName = string.Empty;
                    config.Domain = domain;
                }
                var ssites = GetSisterSites(config);
                // FindIndex gives -1 when no stored group has this record number. That value
                // drives the add, delete and replace branches below.
                int index = ssites.FindIndex(x => x.RecordNumber == recordNumber);
                // An unknown record number with a non-empty site list adds a group, and a known
                // record number with an empty or null list deletes it. An unknown record number
                // with an empty list matches no branch and nothing changes.
                bool isAdd = index < 0 && (group.SiteCodeList ?? "") != "";
                bool isDelete = index >= 0 && (group.SiteCodeList ?? "") == "";
                //Update or add the new record
                if (isAdd)
                {
                    // The added group is stored under its own RecordNumber as set by the caller.
                    // The recordNumber argument is only used for the lookup above.
                    ssites.Add(group);
                }
                else if (isDelete)
                {
                    ssites.RemoveAt(index);
                }
                else if (index >= 0)
                {
                    // The group replaces the stored one in full. Its stored key comes from
                    // group.RecordNumber, so if that differs from recordNumber, the group is saved
                    // under the new number.
                    ssites[index] = group;
                }

                //Save it
                SetSisterSites(ssites, config);
                // The write uses the same prefix and empty key as the read at the top of the
                // method.
                BMService.TORSATRAFactory.ConfigurationOperationsClientFromWCF.SetApplicationConfiguration(config, "Sister Sites", string.Empty);
            }
            finally
            {
                if(IWTrace.IsExitEnabled)
                {
                    IWTrace.Exit(MethodBase.GetCurrentMethod(), DateTime.UtcNow, methodStart);
                }
            }
        }

        /// <summary>
        /// Sets the sister sites groups on the configuration
        /// </summary>
        /// <param name="groups">The groups.</param>
        /// <param name="config">The configuration to persist everything on.</param>
        private void SetSisterSites(List<SisterSitesGroup> groups, TORSATRA.DataContracts.Configuration config)
        {
            DateTime methodStart = DateTime.UtcNow;

            if (IWTrace.IsEntryEnabled)
            {
                IWTrace.Entry(MethodBase.GetCurrentMethod(), methodStart);
            }

            try
            {
                //Remove the old section
                if (config != null && config.SectionList != null)
                {
                    // The whole section is rebuilt from the list on each save, so removing it
                    // first lets Add be used without a duplicate-key error.
                    config.SectionList.Remove("Sister Sites");
                }

                // config must not be null at this point, because only the Remove above is guarded
                // against it. A configuration with no sections gets a new dictionary here.
                if (config.SectionList == null)
                {
                    config.SectionList = new Dictionary<string, List<TORSATRA.DataContracts.Element>>();
                }
                // Each group is stored under its record number as the key; GetSisterSites parses
                // that key back with Int32.Parse, so it must stay numeric.
                config.SectionList.Add("Sister Sites", groups.Select(g => new TORSATRA.DataContracts.Element
                {
                    Key = g.RecordNumber.ToString(),
                    FriendlyName = "Sister Sites Group " + g.RecordNumber,
                    Value = new ST { text = g.SiteCodeList }
                }).ToList());
            }
            finally
            {
                if(IWTrace.IsExitEnabled)
                {
                    IWTrace.Exit(MethodBase.GetCurrentMethod(), DateTime.UtcNow, methodStart);
                }
            }
        }

        /// <summary>
        /// Gets the sister sites from a configuration object.
        /// </summary>
        /// <param name="config">The config.</param>
        /// <returns></returns>
        private List<SisterSitesGroup> GetSisterSites(TORSATRA.DataContracts.Configuration config)
        {
            DateTime methodStart = DateTime.UtcNow;

            if (IWTrace.IsEntryEnabled)
            {
                IWTrace.Entry(MethodBase.GetCurrentMethod(), methodStart);
            }

            try
            {
                // A null configuration or section list gives an empty list, which SaveSisterSites
                // can then extend with a first group.
                var sites = new List<SisterSitesGroup>();
                if (config != null && config.SectionList != null)
                {
                    // When any section list is returned it is expected to contain "Sister Sites";
                    // the indexer throws if that key is absent.
                    sites.AddRange(config.SectionList["Sister Sites"].Select(x => new SisterSitesGroup { RecordNumber = Int32.Parse(x.Key), SiteCodeList = (x.Value as ST).text }));
                }
                // Each element's key is parsed as the record number and its ST text becomes the
                // site code list, the inverse of what SetSisterSites writes. Int32.Parse throws on
                // a key that is not a number.
                return sites;
            }
            finally
            {
                if(IWTrace.IsExitEnabled)
                {
                    IWTrace.Exit(MethodBase.GetCurrentMethod(), DateTime.UtcNow, methodStart);
                }
            }
        }

        #endregion

        #region User => Configuration

        /// <summary>
        /// Gets the profile of a user.
        /// </summary>
        /// <param name="username">The user name.</param>
        /// <param name="domainId">The domain id.</param>
        /// <returns>The user with its profile settings.</returns>
        public User GetUserProfile(string username, string domainId)
        {
            DateTime methodStart = DateTime.UtcNow;

            if (IWTrace.IsEntryEnabled)
            {
                IWTrace.Entry(MethodBase.GetCurrentMethod(), methodStart);
            }

            try
            {
                // Only null falls back to the current domain; an empty string is passed on as
                // given.
                if (domainId == null)
                {
                    // If no domain for the user is given, the current domain will be used:
                    domainId = SecurityFactory.Instance.GetCurrentDomain();
                }
                // This reads the user's own profile. A FaultException carrying
                // DefaultConfigException from this call is handled by the catch below, which still
                // returns a user.
                TORSATRA.DataContracts.Configuration config = BMService.TORSATRAFactory.ConfigurationOperationsClientFromWCF.GetUserProfile(username, domainId);
                var user = new User();
                // The returned User always carries the requested name and the resolved domain,
                // even when no profile settings can be found at all.
                user.Domain = domainId;
                user.UserName = username;
                // SectionList is used without a null check here, so a profile reply must carry a
                // section list, possibly empty.
                var profilesExists = config.SectionList.ContainsKey("Profile");
                // A user without their own profile gets the "Default" user's profile.
                var settings = profilesExists ? config.SectionList["Profile"] : GetDefaultSettings();
                if (settings != null)
                {
                    // Only the default facility, and the entities reached from it, are copied onto
                    // the user. Other profile elements are ignored.
                    SetUserSettings(settings, user);
                }
                return user;
            }
            catch (System.ServiceModel.FaultException<TORSATRA.FaultContracts.DefaultConfigException>)
            {
                var userRoleComplete = FacadeManager.VocabularyInterface.GetVocabulary(Vocabulary.Yes_No_Values).First(u => u.code == "No");
                // In the fault path the user gets the Default profile, just like a user who has no
                // Profile section. domainId is whatever the try block left, so a null argument has
                // already been replaced by the current domain.
                var user = new User {UserName = username, Domain = domainId};
                var defaultSettings = GetDefaultSettings();
                if (defaultSettings != null)
                {
                    SetUserSettings(defaultSettings, user);
                }

                return user;
            }
            finally
            {
                if(IWTrace.IsExitEnabled)
                {
                    IWTrace.Exit(MethodBase.GetCurrentMethod(), DateTime.UtcNow, methodStart);
                }
            }
        }

        /// <summary>
        /// Gets the profile settings of the default user.
        /// </summary>
        /// <returns>The default profile settings, or null if none.</returns>
        private List<TORSATRA.DataContracts.Element> GetDefaultSettings()
        {
            DateTime methodStart = DateTime.UtcNow;

            if (IWTrace.IsEntryEnabled)
            {
                IWTrace.Entry(MethodBase.GetCurrentMethod(), methodStart);
            }

            try
            {
                // The Default profile is always looked up in the current domain, not in the domain
                // of the user being loaded.
                var domainId = SecurityFactory.Instance.GetCurrentDomain();
                // Get the config of the default user.   
                TORSATRA.DataContracts.Configuration configDefault =
                    BMService.TORSATRAFactory.ConfigurationOperationsClientFromWCF.GetUserProfile("Default", domainId);
                // A reply without a section list throws here and ends in the catch below. Every
                // failure therefore gives null, which callers treat as "no defaults".
                return configDefault.SectionList.ContainsKey("Profile") ? configDefault.SectionList["Profile"] : null;
            }
            catch
            {
                return null;
            }
            finally
            {
                if(IWTrace.IsExitEnabled)
                {
                    IWTrace.Exit(MethodBase.GetCurrentMethod(), DateTime.UtcNow, methodStart);
                }
            }
        }

        /// <summary>
        /// Applies the profile settings on the user.
        /// </summary>
        /// <param name="settings">The profile settings.</param>
        /// <param name="user">The user.</param>
        private void SetUserSettings(List<TORSATRA.DataContracts.Element> settings, User user)
        {
            DateTime methodStart = DateTime.UtcNow;

            if (IWTrace.IsEntryEnabled)
            {
                IWTrace.Entry(MethodBase.GetCurrentMethod(), methodStart);
            }

            try
            {
                // The value is read with an as cast, so a DefaultFacility element holding another
                // type yields null and no facility is applied.
                var defaultFacility = settings.Where(e => e.Key == "DefaultFacility").Select(e => e.Value as EntityIdentification).FirstOrDefault();
                if (defaultFacility != null)
                {
                    // The stored DomainIdentifier and EntityIdentifier become the root and
                    // extension of the facility II. This is the reverse of the mapping
                    // SaveUserProfile writes.
                    var facilityId = new II { root = defaultFacility.DomainIdentifier, extension = defaultFacility.EntityIdentifier };
                    // If any lookup in the facility, site, VISN and region chain fails, the
                    // exception is swallowed, so the user may be left with only some of these set.
                    try
                    {
                        user.Facility = FacadeManager.EntityInterface.GetFacility(facilityId);
                        // Each lookup uses an id taken from the entity found one step earlier, so
                        // the chain must run in this order: facility, VistA site, VISN, region.
                        user.VistaSite = FacadeManager.EntityInterface.GetVistaSite(user.Facility.VistaSite.Id);
                        user.Visn = FacadeManager.EntityInterface.GetVisn(user.VistaSite.Visn.Id);
                        user.Region = FacadeManager.EntityInterface.GetRegion(user.Visn.Region.Id);
                        // DefaultFacility is set only after the whole chain has succeeded.
                        // Facility, VistaSite and Visn may already be set when a later step fails.
                        user.DefaultFacility = user.Facility;
                    }
                    catch 
                    {
                    }
                }         
            }
            finally
            {
                if (IWTrace.IsExitEnabled)
                {
                    IWTrace.Exit(MethodBase.GetCurrentMethod(), DateTime.UtcNow, methodStart);
                }
            }
        }

        /// <summary>
        /// Saves the profile of a user.
        /// </summary>
        /// <param name="user">The user.</param>
        public void SaveUserProfile(User user)
        {
            DateTime methodStart = DateTime.UtcNow;

            if (IWTrace.IsEntryEnabled)
            {
                IWTrace.Entry(MethodBase.GetCurrentMethod(), methodStart);
            }

            try
            {
                // A fresh configuration is built instead of reading the stored one. Only the
                // DefaultFacility element is sent, and nothing from the stored profile is carried
                // over.
                var config = new TORSATRA.DataContracts.Configuration();
                config.UserName = user.UserName;
                // A null user domain falls back to the current domain, as GetUserProfile does for
                // a null domainId. user.Id must be set, since its extension is read on the next
                // line.
                config.Domain = user.Domain ?? SecurityFactory.Instance.GetCurrentDomain();
                // The profile of the user whose id is "Default", in any case, is saved as setup
                // configuration; all others as user configuration.
                config.ConfigType = user.Id.extension.Equals("Default", StringComparison.InvariantCultureIgnoreCase) ? TORSATRA.DataContracts.ConfigType.Setup : TORSATRA.DataContracts.ConfigType.User;
                config.SectionList = new Dictionary<string, List<TORSATRA.DataContracts.Element>>();

                var profileSettings = new List<TORSATRA.DataContracts.Element>();
                // The list is registered before it is filled. Because the dictionary holds the
                // same list object, the element added later is part of the configuration that is
                // sent.
                config.SectionList.Add("Profile", profileSettings);

                var facility = user.Facility;
                // Without a facility nothing is sent, so a profile cannot be cleared through this
                // method.
                if (facility != null)
                {
                    // The facility is stored with its II root and extension and its name.
                    // SetUserSettings later rebuilds the II from DomainIdentifier and
                    // EntityIdentifier.
                    var defaultFacility = new EntityIdentification()
                    {
                        DomainIdentifier = facility.Id.root,
                        EntityIdentifier = facility.Id.extension,
                        EntityTypeIdentifier = "HL7-RIM-V3-Organization",
                        EntityName = facility.Name
                    };

                    profileSettings.Add(
                        new TORSATRA.DataContracts.Element
                        {
                            Key = "DefaultFacility",
                            FriendlyName = "Default Facility",
                            Value = defaultFacility
                        });

                    // The write happens only inside this branch. A user with a facility is the
                    // only case in which anything is sent.
                    BMService.TORSATRAFactory.ConfigurationOperationsClientFromWCF.SetUserProfile(config);
                }
            }
            finally
            {
                if(IWTrace.IsExitEnabled)
                {
                    IWTrace.Exit(MethodBase.GetCurrentMethod(), DateTime.UtcNow, methodStart);
                }
            }
        }

        #region Utility Methods

        /// <summary>
        /// Creates the ANY value with the right decision value.
        /// </summary>
        /// <param name="cd">The CD value</param>
        /// <returns>An ANY wrapping a BL</returns>
        private static ANY CreateStrictDecisionValue(CD cd)
        {
            DateTime methodStart = DateTime.UtcNow;

            if (IWTrace.IsEntryEnabled)
            {
                IWTrace.Entry(MethodBase.GetCurrentMethod(), methodStart);
            }

            try
            {
                // Only a case-insensitive "Yes" code gives true; null or any other code gives
                // false.
                bool rslt = (cd != null) && String.Equals(cd.code, "Yes", StringComparison.InvariantCultureIgnoreCase);

                return new BL { value = rslt };
            }
            finally
            {
                if(IWTrace.IsExitEnabled)
                {
                    IWTrace.Exit(MethodBase.GetCurrentMethod(), DateTime.UtcNow, methodStart);
                }
            }
        }

        /// <summary>
        /// Creates the CD decision based on another CD
        /// </summary>
        /// <param name="cd">The CD.</param>
        /// <returns>A CD with True/False values.</returns>
        private static CD CreateStrictDecisionCD(CD cd)
        {
            DateTime methodStart = DateTime.UtcNow;

            if (IWTrace.IsEntryEnabled)
            {
                IWTrace.Entry(MethodBase.GetCurrentMethod(), methodStart);
            }

            try
            {
                // The test matches the one in CreateStrictDecisionValue. For example, "YES" maps
                // to the vocabulary's Yes entry, while "Y", an empty code or a null CD map to No.
                bool rslt = (cd != null) && String.Equals(cd.code, "Yes", StringComparison.InvariantCultureIgnoreCase);

                // The caller's CD is replaced by the vocabulary's own entry, so the saved object
                // is the vocabulary CD and not the one the caller supplied.
                return CreateStrictDecisionCD(rslt);
            }
            finally
            {
                if(IWTrace.IsExitEnabled)
                {
                    IWTrace.Exit(MethodBase.GetCurrentMethod(), DateTime.UtcNow, methodStart);
                }
            }
        }

        /// <summary>
        /// Creates the CD decision based on an ANY containing a BL
        /// </summary>
        /// <param name="value">The BL as ANY value.</param>
        /// <returns>A CD with True/False values.</returns>
        private static CD CreateStrictDecisionCD(ANY value)
        {
            DateTime methodStart = DateTime.UtcNow;

            if (IWTrace.IsEntryEnabled)
            {
                IWTrace.Entry(MethodBase.GetCurrentMethod(), methodStart);
            }

            try
            {
                // A value that is not a BL counts as false.
                bool rslt = ((value as BL) != null) && ((BL)value).value;

                // The boolean is mapped through the Yes/No vocabulary in the same way as in the CD
                // overload.
                return CreateStrictDecisionCD(rslt);
            }
            finally
            {
                if(IWTrace.IsExitEnabled)
                {
                    IWTrace.Exit(MethodBase.GetCurrentMethod(), DateTime.UtcNow, methodStart);
                }
            }
        }

        /// <summary>
        /// Creates the CD decision based on a boolean value
        /// </summary>
        /// <param name="value">The boolean value.</param>
        /// <returns>A CD with True/False values.</returns>
        private static CD CreateStrictDecisionCD(bool value)
        {
            DateTime methodStart = DateTime.UtcNow;

            if (IWTrace.IsEntryEnabled)
            {
                IWTrace.Entry(MethodBase.GetCurrentMethod(), methodStart);
            }

            try
            {
                // First throws if the Yes/No vocabulary lacks the exact code.
                return value ?
                    YesNoValues.First(x => x.code == "Yes"):
                    YesNoValues.First(x => x.code == "No");
            }
            finally
            {
                if(IWTrace.IsExitEnabled)
                {
                    IWTrace.Exit(MethodBase.GetCurrentMethod(), DateTime.UtcNow, methodStart);
                }
            }
        }

        /// <summary>
        /// Gets the yes/no values CD list from cache.
        /// </summary>
        /// <value>The yes/no values.</value>
        private static CDList YesNoValues
        {
            get
            {
                DateTime methodStart = DateTime.UtcNow;

                if (IWTrace.IsEntryEnabled)
                {
                    IWTrace.Entry(MethodBase.GetCurrentMethod(), methodStart);
                }

                try
                {
                    // Nothing is stored in this class. Each access asks the vocabulary interface
                    // again, so any reuse of the list depends on that interface.
                    return FacadeManager.VocabularyInterface.GetVocabulary(Vocabulary.Yes_No_Values);
                }
                finally
                {
                    if(IWTrace.IsExitEnabled)
                    {
                        IWTrace.Exit(MethodBase.GetCurrentMethod(), DateTime.UtcNow, methodStart);
                    }
                }
            }
        }

        #endregion

        #endregion

        #region BedBoardModule -> DataContracts.Configuration

        /// <summary>
        /// Gets the bed board modules of a facility.
        /// </summary>
        /// <param name="domainId">The domain id.</param>
        /// <param name="facilityId">The facility id.</param>
        /// <returns>A collection of modules ordered by name</returns>
        public IList<Module> GetModules(string domainId, II facilityId)
        {
            DateTime methodStart = DateTime.UtcNow;

            if (IWTrace.IsEntryEnabled)
            {
                IWTrace.Entry(MethodBase.GetCurrentMethod(), methodStart);
            }

            try
            {
                // For example, extension "abc" gives "BedBoardModule ABC", and a module named
                // "Flag X" lives in the section "BedBoardModule ABC Flag X".
                var configId = "BedBoardModule " + facilityId.extension.ToUpper();

                var modules = new List<Module>();
                // The Configuration_Codes vocabulary decides which modules exist. Its display
                // names are matched against the module names taken from the stored section keys.
                var configCodes = FacadeManager.VocabularyInterface.GetVocabulary(Vocabulary.Configuration_Codes);
                // The vocabulary's "Yes" entry becomes the in-use value of every module created
                // below. Find returns null if the vocabulary has no "Yes" code, and such modules
                // are then stored with a null value.
                var currentInUseValue =
                    ((List<CD>)FacadeManager.VocabularyInterface.GetVocabulary(Vocabulary.Yes_No_Values))
                        .Find(a => a.code == "Yes");
                // One read fetches every module section of the facility, using the facility-level
                // id as prefix with an empty key.
                var config = BMService.TORSATRAFactory.ConfigurationOperationsClientFromWCF.GetApplicationConfiguration(
                    domainId,
                    configId,
                    string.Empty);

                Module module = null;

                if (config.SectionList != null)
                {
                    foreach (var configSection in config.SectionList)
                    {
                        // Check for BedBoard module records
                        if (configSection.Key.StartsWith(configId))
                        {
                            module = new Module();
                            // The name is the section key with the facility prefix and one space
                            // removed. For example, "BedBoardModule ABC Flag X" gives "Flag X".
                            module.Name = configSection.Key.Replace(configId + " ", string.Empty);
                            // A module whose name has no vocabulary entry gets an empty code here
                            // and is deleted from storage further down.
                            module.Code = configCodes.Where(cd => cd.displayName == module.Name).Select(cd => cd.code).FirstOrDefault() ?? string.Empty;

                            foreach (var element in configSection.Value)
                            {
                                // A module section is expected to hold a single element; if there
                                // are several, the last one's value wins.
                                module.CurrentlyInUse = (CD)element.Value;
                            }

                            modules.Add(module);
                        }
                    }
                }

                // Get the flags from vocabulary
                foreach (var moduleCD in configCodes)
                {
                    // Any vocabulary code with no stored module is created with "Yes" as its
                    // in-use value and saved at once; later reads then find it in storage.
                    if (modules.ToList().Find(a => a.Name == moduleCD.displayName) == null)
                    {
                        module = new Module();
                        module.Name = moduleCD.displayName;
                        module.Code = configCodes.Where(cd => cd.displayName == module.Name).Select(cd => cd.code).FirstOrDefault() ?? string.Empty;
                        module.CurrentlyInUse = currentInUseValue;
                        modules.Add(module);
                        // Each missing module is written straight away through AddEditModule. The
                        // first read for a new facility therefore performs one read and one write
                        // per vocabulary code.
                        AddEditModule(module, domainId, facilityId);
                    }
                }

                // The loop runs backwards so that removing an item does not shift the indexes
                // still to be visited.
                for (int index = modules.Count; index > 0; index--)
                {
                    var mod = modules[index - 1];
                    // Modules whose name no longer appears in the configuration-codes vocabulary
                    // are dropped from the result and also deleted from storage, so this read has
                    // side effects.
                    if (configCodes.Find(a => a.displayName == mod.Name) == null)
                    {
                        modules.Remove(mod);
                        // DeleteModule reads the section again and throws a ConfigurationFault
                        // when it is no longer there, which then fails this read as well.
                        DeleteModule(mod, domainId, facilityId);
                    }
                }
                
                // The list is sorted by name with the default string comparer, so the order does
                // not depend on the order in which sections were stored.
                return modules.OrderBy(a => a.Name).ToList();
               
            }
            finally
            {
                if(IWTrace.IsExitEnabled)
                {
                    IWTrace.Exit(MethodBase.GetCurrentMethod(), DateTime.UtcNow, methodStart);
                }
            }
        }

        /// <summary>
        /// Deletes the module.
        /// </summary>
        /// <param name="module">The module.</param>
        /// <param name="domainId">The domain id.</param>
        /// <param name="facilityId">The facility id.</param>
        public void DeleteModule(Module module, string domainId, II facilityId)
        {
            DateTime methodStart = DateTime.UtcNow;

            if (IWTrace.IsEntryEnabled)
            {
                IWTrace.Entry(MethodBase.GetCurrentMethod(), methodStart);
            }

            try
            {
                var mainConfigId = string.Empty;
                var sb = new StringBuilder();
                sb.Append("BedBoardModule");
                sb.Append(' ');
                sb.Append(facilityId.extension.ToUpper());

                mainConfigId = sb.ToString();

                sb.Append(' ');
                // The module name is appended as given. It must match the stored section suffix
                // exactly, including case, for the delete to find it.
                sb.Append(module.Name);

                // Get the configuration for the current domain
                var config = BMService.TORSATRAFactory.ConfigurationOperationsClientFromWCF.GetApplicationConfiguration(
                    domainId,
                    mainConfigId,
                    sb.ToString());

                if (config.SectionList != null && config.SectionList.ContainsKey(sb.ToString()))
                {
                    config.SectionList.Remove(sb.ToString());

                    BMService.TORSATRAFactory.ConfigurationOperationsClientFromWCF.SetApplicationConfiguration(
                        config,
                        mainConfigId,
                        sb.ToString());
                }
                else
                {
                    // A missing section is a fault. GetModules reaches this path if a module
                    // disappears between its read and the delete.
                    throw new ConfigurationFault(Resources.BED_BOARD_MODULE_NOT_EXISTS);
                }
            }
            finally
            {
                if(IWTrace.IsExitEnabled)
                {
                    IWTrace.Exit(MethodBase.GetCurrentMethod(), DateTime.UtcNow, methodStart);
                }
            }
        }

        /// <summary>
        /// Adds the edit module.
        /// </summary>
        /// <param name="module">The module.</param>
        /// <param name="domainId">The domain id.</param>
        /// <param name="facilityId">The facility id.</param>
        public void AddEditModule(Module module, string domainId, II facilityId)
        {
            DateTime methodStart = DateTime.UtcNow;

            if (IWTrace.IsEntryEnabled)
            {
                IWTrace.Entry(MethodBase.GetCurrentMethod(), methodStart);
            }

            try
            {
                var mainConfigId = string.Empty;
                var sb = new StringBuilder();
                sb.Append("BedBoardModule");
                sb.Append(' ');
                sb.Append(facilityId.extension.ToUpper());

                mainConfigId = sb.ToString();

                sb.Append(' ');
                sb.Append(module.Name);

                // Only this module's section is read. It is then replaced by a one-element list,
                // so adding and editing a module are the same operation.
                var config = BMService.TORSATRAFactory.ConfigurationOperationsClientFromWCF.GetApplicationConfiguration(
                    domainId,
                    mainConfigId,
                    sb.ToString());

                // Get the configuration for the current domain
                config.ConfigType = TORSATRA.DataContracts.ConfigType.Domain;
                config.UserName = string.Empty;
                config.Domain = domainId;

                if (config.SectionList == null)
                {
                    config.SectionList = new Dictionary<string, List<TORSATRA.DataContracts.Element>>();
                }

                var elementList = new List<TORSATRA.DataContracts.Element>();
                // The in-use CD is stored unchanged, and GetModules casts it back to CD on read.
                elementList.Add(
                    new TORSATRA.DataContracts.Element
                    {
                        Key = "CurrentlyInUse",
                        Value = module.CurrentlyInUse,
                        FriendlyName = string.Empty
                    });

                

                config.SectionList[sb.ToString()] = elementList;

                BMService.TORSATRAFactory.ConfigurationOperationsClientFromWCF.SetApplicationConfiguration(
                    config,
                    mainConfigId,
                    sb.ToString());                
            }
            finally
            {
                if(IWTrace.IsExitEnabled)
                {
                    IWTrace.Exit(MethodBase.GetCurrentMethod(), DateTime.UtcNow, methodStart);
                }
            }
        }

        #endregion

        /// <summary>
        /// Gets the facility settings.
        /// </summary>
        /// <param name="facilityId">The facility id.</param>
        /// <returns>The facility settings, including the sister sites groups of the facility.</returns>
        public FacilitySettings GetFacilitySettings(II facilityId)
        {
            DateTime methodStart = DateTime.UtcNow;

            if (IWTrace.IsEntryEnabled)
            {
                IWTrace.Entry(MethodBase.GetCurrentMethod(), methodStart);
            }

            try
            {
                // The domain is the root of the facility II, so no separate domain parameter is
                // needed.
                var domainId = facilityId.root;
                var configId = "FacilitySettings " + facilityId.extension.ToUpper();

            // This read goes through the Windows-authenticated client, whereas most other methods
            // in this class use the FromWCF client.
            var config =
                BMService.TORSATRAFactory.ConfigurationOperationsClientWindows.GetApplicationConfiguration(
                    domainId,
                    configId,
                    string.Empty);

            var facilitySettings = new FacilitySettings();
            // SisterSitesGroups is always set to a list, so callers get an empty list when the
            // facility belongs to no group.
            facilitySettings.SisterSitesGroups = new List<SisterSitesGroup>();

            // When a list is returned, it must contain the facility's own section; the indexer
            // throws otherwise.
            if (config.SectionList != null)
            {
                // Check for Facility Settings
                foreach (var element in config.SectionList[configId])
                {
                    BuildFacilitySettingsFromConfiguration(element, facilitySettings);
                }
            }

            // Get Sister Sites
            config = BMService.TORSATRAFactory.ConfigurationOperationsClientWindows.GetApplicationConfiguration(
                domainId, 
                "Sister Sites" as string,
                string.Empty);
            if (config.SectionList != null)
            {
                foreach (var element in config.SectionList["Sister Sites"])
                {
                    var groups = ((ST)element.Value).text;
                    // This is a substring match on the stored site code list, so a facility code
                    // that is contained in a longer code also matches that group.
                    if (groups.Contains(facilityId.extension)) {
                        // Convert.ToInt32 parses the element key, which SetSisterSites writes as
                        // the group's record number.
                        facilitySettings.SisterSitesGroups.Add(new SisterSitesGroup()
                        {
                            RecordNumber = Convert.ToInt32(element.Key),
                            SiteCodeList = groups
                        });
                    }
                }
            }
                return facilitySettings;
            }
            finally
            {
                if(IWTrace.IsExitEnabled)
                {
                    IWTrace.Exit(MethodBase.GetCurrentMethod(), DateTime.UtcNow, methodStart);
                }
            }
        }

        /// <summary>
        /// Saves the facility settings.
        /// </summary>
        /// <param name="facilityId">The facility id.</param>
        /// <param name="facilitySettings">The facility settings.</param>
        public void SaveFacilitySettings(II facilityId, FacilitySettings facilitySettings)
        {
            DateTime methodStart = DateTime.UtcNow;

            if (IWTrace.IsEntryEnabled)
            {
                IWTrace.Entry(MethodBase.GetCurrentMethod(), methodStart);
            }

            try
            {
                // The domain comes from the facility II's root, as in GetFacilitySettings, so
                // reads and writes address the same domain.
                var domainId = facilityId.root;
                // The facility extension is upper-cased, as the readers build the id.
                var configId = "FacilitySettings " + facilityId.extension.ToUpper();

                // Get the configuration for the current domain
                var config = BMService.TORSATRAFactory.ConfigurationOperationsClientFromWCF.GetApplicationConfiguration(domainId, configId, configId);
                // Here the facility section id is passed as both prefix and key. The readers pass
                // it as prefix with an empty key.
                config.ConfigType = TORSATRA.DataContracts.ConfigType.Domain;
                config.UserName = string.Empty;
                config.Domain = domainId;

                if (config.SectionList == null)
                {
                    config.SectionList = new Dictionary<string, List<TORSATRA.DataContracts.Element>>();
                }

                var elementList = new List<TORSATRA.DataContracts.Element>();
                // The builder also normalises some CD fields on the caller's facilitySettings
                // object before turning them into elements.
                BuildConfigurationFromFacilitySettings(facilitySettings, elementList);

                // The facility's section is replaced in full. A field left null is removed from
                // storage rather than kept at its stored value.
                if (config.SectionList.ContainsKey(configId))
                    config.SectionList[configId] = elementList;
                else
                    config.SectionList.Add(configId, elementList);

                BMService.TORSATRAFactory.ConfigurationOperationsClientFromWCF.SetApplicationConfiguration(
                    config, 
                    configId,
                    configId);

                // The cached time zone for the facility is dropped so that the next lookup picks
                // up the new FacilitySiteTimeZone.
                TimeZoneUtil.RemoveTimeZoneForFacility(facilityId);
            }
            finally
            {
                if (IWTrace.IsExitEnabled)
                {
                    IWTrace.Exit(MethodBase.GetCurrentMethod(), DateTime.UtcNow, methodStart);
                }
            }
        }

        /// <summary>
        /// Turns FacilitySettings into configuration elements appended to elementList. Null or
        /// empty fields add no element, so they disappear when the list replaces the stored
        /// section. As a side effect, the two Yes/No CDs and the site time zone on the passed
        /// object are replaced by vocabulary entries before anything is added.
        /// </summary>
        private void BuildConfigurationFromFacilitySettings(FacilitySettings facilitySettings, List<TORSATRA.DataContracts.Element> elementList)
        {
            DateTime methodStart = DateTime.UtcNow;

            if (IWTrace.IsEntryEnabled)
            {
                IWTrace.Entry(MethodBase.GetCurrentMethod(), methodStart);
            }

            try
            {
                // Yes/No codes are normalised to the vocabulary's own Yes or No entry; anything
                // other than a case-insensitive "Yes" becomes No.
                if (facilitySettings.AutoRemovalWaitingList != null)
                {
                    // The normalised CD is written back onto the caller's object, so after a save
                    // the caller holds the vocabulary's entry instead of its own.
                    facilitySettings.AutoRemovalWaitingList = CreateStrictDecisionCD(facilitySettings.AutoRemovalWaitingList);
                }

                if (facilitySettings.IntegratedFacility != null)
                {
                    facilitySettings.IntegratedFacility = CreateStrictDecisionCD(facilitySettings.IntegratedFacility);
                }

                // The time zone is replaced by the matching vocabulary entry; a code not found in
                // the vocabulary becomes null and is then not saved.
                facilitySettings.FacilitySiteTimeZone = facilitySettings.FacilitySiteTimeZone != null ?
                    FacadeManager.VocabularyInterface.GetVocabulary(Vocabulary.Time_Zone).FirstOrDefault(x => x.code == facilitySettings.FacilitySiteTimeZone.code) :
                    null;

                // Add the remaining settings

                if (facilitySettings.ADTPrefix != null)
                {
                    // Only null omits an element. An empty string passes this check and is stored
                    // as empty text.
                    elementList.Add(
                        new TORSATRA.DataContracts.Element
                        {
                            Key = "ADTPrefix",
                            Value = new ST(facilitySettings.ADTPrefix),
                            FriendlyName = string.Empty
                        });
                }
                if (facilitySettings.ADTSuffix != null)
                {
                    elementList.Add(
                        new TORSATRA.DataContracts.Element
                        {
                            Key = "ADTSuffix",
                            Value = new ST(facilitySettings.ADTSuffix),
                            FriendlyName = string.Empty
                        });
                }
                // The allowed-sites list is only kept while a sister group is chosen; a group id
                // of 0 drops both this list and the group key.
                if (!String.IsNullOrWhiteSpace(facilitySettings.IntegratedSiteSisterList) && 
                    facilitySettings.IntegratedSiteSisterGroupId != 0)
                {
                    // For example, list "A,B" with group id 0 stores neither element. A blank list
                    // with group id 3 stores only IntegratedSiteSisterConfigKey with the value 3.
                    elementList.Add(
                        new TORSATRA.DataContracts.Element
                        {
                            Key = "AllowedAccessIntegratedSites",
                            Value = new ST(facilitySettings.IntegratedSiteSisterList),
                            FriendlyName = string.Empty
                        });
                }
                if (facilitySettings.IntegratedSiteSisterGroupId != 0)
                {
                    // The group id is stored as an INT built from the integer.
                    // BuildFacilitySettingsFromConfiguration reads it back through IntValue.
                    elementList.Add(
                        new TORSATRA.DataContracts.Element
                        {
                            Key = "IntegratedSiteSisterConfigKey",
                            Value = new INT(facilitySettings.IntegratedSiteSisterGroupId),
                            FriendlyName = string.Empty
                        });
                }
                if (facilitySettings.AutoRemovalWaitingList != null)
                {
                    elementList.Add(
                        new TORSATRA.DataContracts.Element
                        {
                            Key = "AutoRemovalWaitingList",
                            Value = facilitySettings.AutoRemovalWaitingList,
                            FriendlyName = string.Empty
                        });
                }
                if (facilitySettings.TORSATRAServerTimeZone != null)
                {
                    elementList.Add(
                        new TORSATRA.DataContracts.Element
                        {
                            Key = "TORSATRAServerTimeZone",
                            Value = new ST(facilitySettings.TORSATRAServerTimeZone),
                            FriendlyName = string.Empty
                        });
                }
                if (facilitySettings.IntegratedFacility != null)
                {
                    elementList.Add(
                        new TORSATRA.DataContracts.Element
                        {
                            Key = "IntegratedFacility",
                            Value = facilitySettings.IntegratedFacility,
                            FriendlyName = string.Empty
                        });
                }
                if (facilitySettings.MedicalCenterID != null)
                {
                    elementList.Add(
                        new TORSATRA.DataContracts.Element
                        {
                            Key = "MedicalCenterID",
                            Value = new ST(facilitySettings.MedicalCenterID),
                            FriendlyName = string.Empty
                        });
                }
                if (facilitySettings.FacilitySiteTimeZone != null)
                {
                    elementList.Add(
                        new TORSATRA.DataContracts.Element
                        {
                            Key = "FacilitySiteTimeZone",
                            Value = facilitySettings.FacilitySiteTimeZone,
                            FriendlyName = string.Empty
                        });
                }
                if (facilitySettings.WardPrefix != null)
                {
                    elementList.Add(
                        new TORSATRA.DataContracts.Element
                        {
                            Key = "WardPrefix",
                            Value = new ST(facilitySettings.WardPrefix),
                            FriendlyName = string.Empty
                        });
                }
                if (facilitySettings.WardSuffix != null)
                {
                    elementList.Add(
                        new TORSATRA.DataContracts.Element
                        {
                            Key = "WardSuffix",
                            Value = new ST(facilitySettings.WardSuffix),
                            FriendlyName = string.Empty
                        });
                }
                if (facilitySettings.SiteAlias1 != null)
                {
                    elementList.Add(
                        new TORSATRA.DataContracts.Element
                        {
                            Key = "SiteAlias1",
                            Value = new ST(facilitySettings.SiteAlias1),
                            FriendlyName = string.Empty
                        });
                }
                if (facilitySettings.SiteAlias2 != null)
                {
                    elementList.Add(
                        new TORSATRA.DataContracts.Element
                        {
                            Key = "SiteAlias2",
                            Value = new ST(facilitySettings.SiteAlias2),
                            FriendlyName = string.Empty
                        });
                }
                if (facilitySettings.SiteAlias3 != null)
                {
                    elementList.Add(
                        new TORSATRA.DataContracts.Element
                        {
                            Key = "SiteAlias3",
                            Value = new ST(facilitySettings.SiteAlias3),
                            FriendlyName = string.Empty
                        });
                }
                if (facilitySettings.EMSMailSender != null)
                {
                    elementList.Add(
                        new TORSATRA.DataContracts.Element
                        {
                            Key = "EMSMailSender",
                            Value = new ST(facilitySettings.EMSMailSender),
                            FriendlyName = string.Empty
                        });
                }
                if (facilitySettings.EventMailSender != null)
                {
                    elementList.Add(
                        new TORSATRA.DataContracts.Element
                        {
                            Key = "EventMailSender",
                            Value = new ST(facilitySettings.EventMailSender),
                            FriendlyName = string.Empty
                        });
                }
                if (facilitySettings.BPMailMonitor != null)
                {
                    elementList.Add(
                        new TORSATRA.DataContracts.Element
                        {
                            Key = "BPMailMonitor",
                            Value = new ST(facilitySettings.BPMailMonitor),
                            FriendlyName = string.Empty
                        });
                }
                // The password element is written only together with a non-empty user name, so
                // clearing the name also clears the stored password.
                if (!String.IsNullOrEmpty(facilitySettings.EMSDefaultUserName))
                {
                    elementList.Add(
                        new TORSATRA.DataContracts.Element
                        {
                            Key = "EMSUserName",
                            Value = new ST(facilitySettings.EMSDefaultUserName),
                            FriendlyName = string.Empty
                        });
                    // The password is stored as given, even when it is null or empty, as long as
                    // the user name above is non-empty.
                    elementList.Add(
                        new TORSATRA.DataContracts.Element
                        {
                            Key = "EMSPassword",
                            Value = new ST(facilitySettings.EMSDefaultPassword),
                            FriendlyName = string.Empty
                        });
                }
                if (!String.IsNullOrEmpty(facilitySettings.KioskDefaultUserName))
                {
                    elementList.Add(
                        new TORSATRA.DataContracts.Element
                        {
                            Key = "KioskUserName",
                            Value = new ST(facilitySettings.KioskDefaultUserName),
                            FriendlyName = string.Empty
                        });
                    elementList.Add(
                        new TORSATRA.DataContracts.Element
                        {
                            Key = "KioskPassword",
                            Value = new ST(facilitySettings.KioskDefaultPassword),
                            FriendlyName = string.Empty
                        });
                }

                // LocalTimeAdjust is always written, so a value of 0 is stored explicitly rather
                // than omitted.
                elementList.Add(
                        new TORSATRA.DataContracts.Element
                        {
                            Key = "LocalTimeAdjust",
                            Value = new INT(facilitySettings.LocalTimeAdjust),
                            FriendlyName = string.Empty
                        });
            }
            finally
            {
                if(IWTrace.IsExitEnabled)
                {
                    IWTrace.Exit(MethodBase.GetCurrentMethod(), DateTime.UtcNow, methodStart);
                }
            }
        }

        /// <summary>
        /// Copies one stored facility element onto the matching FacilitySettings property. It is
        /// called once per element, so the result holds whatever keys were stored and leaves every
        /// other property untouched.
        /// </summary>
        private void BuildFacilitySettingsFromConfiguration(TORSATRA.DataContracts.Element element, FacilitySettings facilitySettings)
        {
            DateTime methodStart = DateTime.UtcNow;

            if (IWTrace.IsEntryEnabled)
            {
                IWTrace.Entry(MethodBase.GetCurrentMethod(), methodStart);
            }

            try
            {
                // Keys not listed here are ignored, and each cast throws if the stored value has a
                // different data type than the key implies.
                switch (element.Key)
                {
                    case "ADTPrefix":
                        facilitySettings.ADTPrefix = ((ST)element.Value).text;
                        break;
                    case "ADTSuffix":
                        facilitySettings.ADTSuffix = ((ST)element.Value).text;
                        break;
                    case "AutoRemovalWaitingList":
                        facilitySettings.AutoRemovalWaitingList = (CD)element.Value;
                        break;
                    case "TORSATRAServerTimeZone":
                        facilitySettings.TORSATRAServerTimeZone = ((ST)element.Value).text;
                        break;
                    case "IntegratedSiteSisterConfigKey":
                        // The group id, like LocalTimeAdjust below, comes back through IntValue,
                        // which matches the INT elements the writer creates.
                        facilitySettings.IntegratedSiteSisterGroupId = ((INT)element.Value).IntValue;
                        break;
                    case "AllowedAccessIntegratedSites":
                        facilitySettings.IntegratedSiteSisterList = ((ST)element.Value).text;
                        break;
                    case "IntegratedFacility":
                        facilitySettings.IntegratedFacility = (CD)element.Value;
                        break;
                    case "MedicalCenterID":
                        facilitySettings.MedicalCenterID = ((ST)element.Value).text;
                        break;
                    case "FacilitySiteTimeZone":
                        // The time zone CD is taken as stored. The vocabulary lookup happens only
                        // on save, in BuildConfigurationFromFacilitySettings.
                        facilitySettings.FacilitySiteTimeZone = (CD)element.Value;
                        break;
                    case "LocalTimeAdjust":
                        facilitySettings.LocalTimeAdjust = ((INT)element.Value).IntValue;
                        break;
                    case "WardPrefix":
                        facilitySettings.WardPrefix = ((ST)element.Value).text;
                        break;
                    case "WardSuffix":
                        facilitySettings.WardSuffix = ((ST)element.Value).text;
                        break;
                    case "SiteAlias1":
                        facilitySettings.SiteAlias1 = ((ST)element.Value).text;
                        break;
                    case "SiteAlias2":
                        facilitySettings.SiteAlias2 = ((ST)element.Value).text;
                        break;
                    case "SiteAlias3":
                        facilitySettings.SiteAlias3 = ((ST)element.Value).text;
                        break;
                    case "EMSMailSender":
                        facilitySettings.EMSMailSender = ((ST)element.Value).text;
                        break;
                    case "EventMailSender":
                        facilitySettings.EventMailSender = ((ST)element.Value).text;
                        break;
                    case "BPMailMonitor":
                        facilitySettings.BPMailMonitor = ((ST)element.Value).text;
                        break;
                    case "EMSUserName":
                        facilitySettings.EMSDefaultUserName = ((ST)element.Value).text;
                        break;
                    case "EMSPassword":
                        facilitySettings.EMSDefaultPassword = ((ST)element.Value).text;
                        break;
                    case "KioskUserName":
                        facilitySettings.KioskDefaultUserName = ((ST)element.Value).text;
                        break;
                    case "KioskPassword":
                        facilitySettings.KioskDefaultPassword = ((ST)element.Value).text;
                        break;
                }
            }
            finally
            {
                if(IWTrace.IsExitEnabled)
                {
                    IWTrace.Exit(MethodBase.GetCurrentMethod(), DateTime.UtcNow, methodStart);
                }
            }
        }

        /// <summary>
        /// Applies one stored VistASettings element. The site time zone and the local time
        /// adjustment are the only known keys, and other keys are ignored.
        /// </summary>
        private void BuildVistASettingsFromConfiguration(TORSATRA.DataContracts.Element element, VistASettings settings)
        {
            DateTime methodStart = DateTime.UtcNow;

            if (IWTrace.IsEntryEnabled)
            {
                IWTrace.Entry(MethodBase.GetCurrentMethod(), methodStart);
            }

            try
            {
                switch (element.Key)
                {
                    case "VistASiteTimeZone":
                        settings.SiteTimeZone = (CD)element.Value;
                        break;
                    case "VistALocalTimeAdjust":
                        settings.LocalTimeAdjust = ((INT)element.Value).IntValue;
                        break;
                }
            }
            finally
            {
                if(IWTrace.IsExitEnabled)
                {
                    IWTrace.Exit(MethodBase.GetCurrentMethod(), DateTime.UtcNow, methodStart);
                }
            }
        }

        /// <summary>
        /// Turns VistASettings into elements for SaveVistASettings. It first replaces SiteTimeZone
        /// on the passed object with the matching Time_Zone vocabulary entry.
        /// </summary>
        private void BuildConfigurationFromVistASettings(VistASettings settings, List<TORSATRA.DataContracts.Element> elementList)
        {
            DateTime methodStart = DateTime.UtcNow;

            if (IWTrace.IsEntryEnabled)
            {
                IWTrace.Entry(MethodBase.GetCurrentMethod(), methodStart);
            }

            try
            {
                // The site time zone is replaced by the matching vocabulary entry; an unknown code
                // becomes null and the element is skipped.
                settings.SiteTimeZone = settings.SiteTimeZone != null ?
                    FacadeManager.VocabularyInterface.GetVocabulary(Vocabulary.Time_Zone).FirstOrDefault(x => x.code == settings.SiteTimeZone.code) :
                    null;

                if (settings.SiteTimeZone != null)
                {
                    elementList.Add(
                            new TORSATRA.DataContracts.Element
                            {
                                Key = "VistASiteTimeZone",
                                Value = settings.SiteTimeZone,
                                FriendlyName = string.Empty
                            });
                }

                // VistALocalTimeAdjust is always written, so 0 is stored rather than omitted.
                elementList.Add(
                    new TORSATRA.DataContracts.Element
                    {
                        Key = "VistALocalTimeAdjust",
                        Value = new INT(settings.LocalTimeAdjust),
                        FriendlyName = string.Empty
                    });
            }
            finally
            {
                if(IWTrace.IsExitEnabled)
                {
                    IWTrace.Exit(MethodBase.GetCurrentMethod(), DateTime.UtcNow, methodStart);
                }
            }
        }

        /// <summary>
        /// Reads the stored VistASettings of the system named by vistAId. The II's root serves as
        /// the domain and its extension completes the section key.
        /// </summary>
        public VistASettings GetVistASettings(II vistAId)
        {
            DateTime methodStart = DateTime.UtcNow;

            if (IWTrace.IsEntryEnabled)
            {
                IWTrace.Entry(MethodBase.GetCurrentMethod(), methodStart);
            }

            try
            {
                var domainId = vistAId.root;
                // Unlike the facility keys, the extension is not upper-cased here, so "abc" and
                // "ABC" address different sections.
                var configId = "VistASettings " + vistAId.extension;

                // The prefix "VistASettings" has no trailing space, while the section key adds one
                // before the extension.
                var config =
                    BMService.TORSATRAFactory.ConfigurationOperationsClientFromWCF.GetApplicationConfiguration(
                        domainId,
                        "VistASettings",
                        configId);

                // Null means no settings have been stored for this VistA system, as opposed to
                // stored settings with default values.
                VistASettings settings = null;
                if (config.SectionList != null)
                {
                    // Check for VistA Settings
                    settings = new VistASettings();
                    // When a section list is returned it must contain this id; the indexer throws
                    // otherwise.
                    foreach (var element in config.SectionList[configId])
                    {
                        BuildVistASettingsFromConfiguration(element, settings);
                    }
                }

                return settings;
            }
            finally
            {
                if(IWTrace.IsExitEnabled)
                {
                    IWTrace.Exit(MethodBase.GetCurrentMethod(), DateTime.UtcNow, methodStart);
                }
            }
        }

        /// <summary>
        /// Replaces the stored VistASettings section of the given system with elements built from
        /// settings. Any other sections in the returned configuration are written back as read.
        /// </summary>
        public void SaveVistASettings(VistASettings settings, II vistAId)
        {
            DateTime methodStart = DateTime.UtcNow;

            if (IWTrace.IsEntryEnabled)
            {
                IWTrace.Entry(MethodBase.GetCurrentMethod(), methodStart);
            }

            try
            {
                var domainId = vistAId.root;
                var configId = "VistASettings " + vistAId.extension;

                // Get the configuration for the current domain
                var config = BMService.TORSATRAFactory.ConfigurationOperationsClientFromWCF.GetApplicationConfiguration(domainId, "VistASettings", configId);
                config.ConfigType = TORSATRA.DataContracts.ConfigType.Domain;
                config.UserName = string.Empty;
                config.Domain = domainId;

                if (config.SectionList == null)
                {
                    config.SectionList = new Dictionary<string, List<TORSATRA.DataContracts.Element>>();
                }

                var elementList = new List<TORSATRA.DataContracts.Element>();
                BuildConfigurationFromVistASettings(settings, elementList);

                // The indexer both creates a missing section and replaces an existing one, so
                // first and later saves take the same path.
                config.SectionList[configId] = elementList;

                BMService.TORSATRAFactory.ConfigurationOperationsClientFromWCF.SetApplicationConfiguration(
                    config,
                    "VistASettings",
                    configId);
            }
            finally
            {
                if(IWTrace.IsExitEnabled)
                {
                    IWTrace.Exit(MethodBase.GetCurrentMethod(), DateTime.UtcNow, methodStart);
                }
            }
        }

        /// <summary>
        /// Gets the number of records displayed in a page
        /// </summary>
        /// <param name="domainId">The domain id.</param>
        /// <returns></returns>
        public int GetRecordsNumberPerPage(string domainId)
        {
            DateTime methodStart = DateTime.UtcNow;

            if (IWTrace.IsEntryEnabled)
            {
                IWTrace.Entry(MethodBase.GetCurrentMethod(), methodStart);
            }

            try
            {
                // The page size is fixed; domainId is not used.
                return 400;
            }
            finally
            {
                if(IWTrace.IsExitEnabled)
                {
                    IWTrace.Exit(MethodBase.GetCurrentMethod(), DateTime.UtcNow, methodStart);
                }
            }
        }

        /// <summary>
        /// Builds an event notification configuration  with the one received as parameter
        /// </summary>
        /// <param name="eventNotification">The event notification.</param>
        /// <returns></returns>
        private List<TORSATRA.DataContracts.Element> BuildEventNotification(EventNotification eventNotification)
        {
            DateTime methodStart = DateTime.UtcNow;

            if (IWTrace.IsEntryEnabled)
            {
                IWTrace.Entry(MethodBase.GetCurrentMethod(), methodStart);
            }

            try
            {
                // Each event yields two elements: the bed controller e-mail wrapped as ST text,
                // and the notification CD stored unchanged.
                var elementList = new List<TORSATRA.DataContracts.Element>
                                      {
                                          new TORSATRA.DataContracts.Element
                                              {
                                                  // The "_" separator is what the readers split on to
                                                  // regroup the two elements by event name, so event
                                                  // names may contain further underscores but the kind
                                                  // prefix may not.
                                                  Key = "EventBedControllerEmail_" + eventNotification.Name,
                                                  Value = new ST(eventNotification.BedControllerEmailAddress),
                                                  FriendlyName = string.Empty
                                              },
                                           new TORSATRA.DataContracts.Element
                                              {
                                                  Key = "EventBedControllerNotify_" + eventNotification.Name,
                                                  Value = eventNotification.BedControllerNotification,
                                                  FriendlyName = string.Empty
                                              }                                          
                                      };

                return elementList;
            }
            finally
            {
                if(IWTrace.IsExitEnabled)
                {
                    IWTrace.Exit(MethodBase.GetCurrentMethod(), DateTime.UtcNow, methodStart);
                }
            }
        }

        /// <summary>
        /// Builds an event notification object based on its configuration data
        /// </summary>
        /// <param name="elementGroup">The element group.</param>
        /// <param name="wardGroupName">Name of the ward group.</param>
        /// <returns></returns>
        private EventNotification BuildEventNotificationFromConfiguration(IGrouping<string, TORSATRA.DataContracts.Element> elementGroup, string wardGroupName)
        {
            DateTime methodStart = DateTime.UtcNow;

            if (IWTrace.IsEntryEnabled)
            {
                IWTrace.Entry(MethodBase.GetCurrentMethod(), methodStart);
            }

            try
            {
                // Each group must hold one element whose key contains "EventBedControllerEmail"
                // and one containing "EventBedControllerNotify"; First throws if either is
                // missing.
                EventNotification eventNotification = new EventNotification
                                                          {
                                                              WardGroup = wardGroupName,
                                                              Name = elementGroup.Key,
                                                              BedControllerEmailAddress =
                                                                  ((ST) elementGroup.Where(
                                                                      a =>
                                                                      a.Key.Contains("EventBedControllerEmail")).
                                                                            First().Value).text,
                                                              BedControllerNotification =
                                                                  (CD)
                                                                  elementGroup.Where(
                                                                      a =>
                                                                      a.Key.Contains("EventBedControllerNotify")).
                                                                      First().Value
                                                          };

                // The ward group name comes from the caller, because the stored elements carry
                // only the event name in their keys.
                return eventNotification;
            }
            finally
            {
                if(IWTrace.IsExitEnabled)
                {
                    IWTrace.Exit(MethodBase.GetCurrentMethod(), DateTime.UtcNow, methodStart);
                }
            }
        }

        /// <summary>
        /// Builds the calendars from config.
        /// </summary>
        /// <param name="domainId">The domain id.</param>
        /// <returns>A collection of Job Calendars</returns>
        internal IList<JobCalendar> BuildCalendarsFromConfig(string domainId)
        {
            DateTime methodStart = DateTime.UtcNow;

            if (IWTrace.IsEntryEnabled)
            {
                IWTrace.Entry(MethodBase.GetCurrentMethod(), methodStart);
            }

            try
            {
                var jobCalendars = new List<JobCalendar>();

                // Every section under the "JobCalendar " prefix is read, and each one is treated
                // as one calendar, whatever its key.
                var config = BMService.TORSATRAFactory.ConfigurationOperationsClientFromWCF.GetApplicationConfiguration(domainId, "JobCalendar " as string, string.Empty);
                if (config.SectionList != null)
                {
                    foreach (var configSection in config.SectionList)
                    {
                        // The text parsed is the XML that SaveCalendar stored as the section's
                        // single element.
                        var serializer = new XmlSerializer(typeof(JobCalendar));
                        JobCalendar jobCalendar;
                        // Each calendar section is expected to hold the serialized calendar XML as
                        // the text of its first element.
                        using (var stringReader = new StringReader((configSection.Value[0].Value as ST).text))
                        {
                            // Deserialize throws on malformed text. That fails the whole list and
                            // every caller built on it, such as GetVistaSites and
                            // BuildNumiEntries.
                            jobCalendar = (JobCalendar)serializer.Deserialize(stringReader);
                        }
                        jobCalendars.Add(jobCalendar);
                    }
                }
                return jobCalendars;
            }
            finally
            {
                if(IWTrace.IsExitEnabled)
                {
                    IWTrace.Exit(MethodBase.GetCurrentMethod(), DateTime.UtcNow, methodStart);
                }
            }
        }

        /// <summary>
        /// Builds the EMS notification from configuration.
        /// </summary>
        /// <param name="element">The element.</param>
        /// <param name="notification">The notification.</param>
        internal void BuildEMSNotificationFromConfiguration(TORSATRA.DataContracts.Element element, EMSNotification notification)
        {
            DateTime methodStart = DateTime.UtcNow;

            if (IWTrace.IsEntryEnabled)
            {
                IWTrace.Entry(MethodBase.GetCurrentMethod(), methodStart);
            }

            try
            {
                // Each key maps to one notification field. E-mail texts come from ST text and
                // flags are cast to CD, so a stored value of another type throws the cast
                // exception.
                switch (element.Key)
                {
                    case "EMSEmail":
                        notification.EMSEmail = ((ST)element.Value).text;
                        break;
                    case "EMSDirty":
                        notification.EMSDirty = (CD)element.Value;
                        break;
                    case "EMSCleaned":
                        notification.EMSCleaned = (CD)element.Value;
                        break;
                    case "EMSBedControllerEmail":
                        notification.BedControllerEmail = ((ST)element.Value).text;
                        break;
                    case "EMSBedControllerDirty":
                        notification.BedControllerDirty = (CD)element.Value;
                        break;
                    case "EMSBedControllerCleaned":
                        notification.BedControllerCleaned = (CD)element.Value;
                        break;
                    case "EMSVistaGroupMail":
                        notification.VistaGroupMail = ((ST)element.Value).text;
                        break;
                    case "EMSVistaGroupDirty":
                        notification.VistaGroupDirty = (CD)element.Value;
                        break;
                    case "EMSVistaGroupCleaned":
                        notification.VistaGroupCleaned = (CD)element.Value;
                        break;
                }
            }
            finally
            {
                if(IWTrace.IsExitEnabled)
                {
                    IWTrace.Exit(MethodBase.GetCurrentMethod(), DateTime.UtcNow, methodStart);
                }
            }
        }

        /// <summary>
        /// Builds the vista site from configuration.
        /// </summary>
        /// <param name="element">The element.</param>
        /// <param name="vistaSite">The vista site.</param>
        /// <param name="jobCalendars">The job calendars.</param>
        internal void BuildVistASiteFromConfiguration(TORSATRA.DataContracts.Element element, VistASite vistaSite, IList<JobCalendar> jobCalendars)
        {
            DateTime methodStart = DateTime.UtcNow;

            if (IWTrace.IsEntryEnabled)
            {
                IWTrace.Entry(MethodBase.GetCurrentMethod(), methodStart);
            }

            try
            {
                // Three key prefixes share one DataRetrieval per data type; whichever element
                // comes first creates it, and the rest fill in their part.
                if (element.Key.StartsWith("RetrievalDetailMethod"))
                {
                    // The ST text is the enum name SaveVistASite wrote. With an as cast, a value
                    // of another type gives null, and reading .text below then throws.
                    var value = element.Value as ST;

                    // The remainder of the key must be a VistaDataType name; Enum.Parse throws on
                    // any other text.
                    VistaDataType vistaDataTypeKey =
                        (VistaDataType)
                        Enum.Parse(typeof (VistaDataType), element.Key.Replace("RetrievalDetailMethod", ""));

                    DataRetrieval dataRetrieval = null;
                    // Whichever retrieval element of a data type comes first creates the shared
                    // DataRetrieval, and later ones find it here and fill in their part.
                    if (vistaSite.DataRetrievalDetails.ContainsKey(vistaDataTypeKey))
                    {
                        dataRetrieval = vistaSite.DataRetrievalDetails[vistaDataTypeKey];
                    }
                    else
                    {
                        dataRetrieval = new DataRetrieval();
                        vistaSite.DataRetrievalDetails.Add(vistaDataTypeKey, dataRetrieval);
                    }

                    DataRetrievalMethod dataRetrievalMethod;
                    // The generic TryParse overload used here matches names case-sensitively, so
                    // text differing from the enum name only in case counts as invalid.
                    bool success = Enum.TryParse(value.text, out dataRetrievalMethod);
                    if (success)
                    {
                        dataRetrieval.DataRetrievalMethod = dataRetrievalMethod;
                    }
                    else
                    {
                        // An unparseable method removes the whole entry for that data type,
                        // including any calendar or HL7 flag already read for it; a later calendar
                        // or HL7 element recreates it.
                        vistaSite.DataRetrievalDetails.Remove(vistaDataTypeKey); // If we have invalid data remove this data retrieval detail.
                    }
                    // A method element carries no other setting, so the key switch below is
                    // skipped.
                    return;
                }

                // The calendar and HL7 blocks do not return. Their keys match no later prefix test
                // and no switch case, so control simply passes through to the end.
                if (element.Key.StartsWith("RetrievalDetailCalendar"))
                {
                    var value = element.Value as ST;

                    VistaDataType vistaDataTypeKey =
                        (VistaDataType)
                        Enum.Parse(typeof(VistaDataType), element.Key.Replace("RetrievalDetailCalendar", ""));

                    DataRetrieval dataRetrieval = null;
                    if (vistaSite.DataRetrievalDetails.ContainsKey(vistaDataTypeKey))
                    {
                        dataRetrieval = vistaSite.DataRetrievalDetails[vistaDataTypeKey];
                    }
                    else
                    {
                        dataRetrieval = new DataRetrieval();
                        vistaSite.DataRetrievalDetails.Add(vistaDataTypeKey, dataRetrieval);
                    }

                    // An unknown calendar id leaves JobCalendar null rather than failing.
                    dataRetrieval.JobCalendar = jobCalendars.FirstOrDefault(calendar => calendar.Id.Equals(value.text, StringComparison.InvariantCultureIgnoreCase));
                }

                if (element.Key.StartsWith("RetrievalDetailIsHL7Enabled"))
                {
                    var value = element.Value as ST;

                    VistaDataType vistaDataTypeKey =
                        (VistaDataType)
                        Enum.Parse(typeof(VistaDataType), element.Key.Replace("RetrievalDetailIsHL7Enabled", ""));

                    DataRetrieval dataRetrieval = null;
                    if (vistaSite.DataRetrievalDetails.ContainsKey(vistaDataTypeKey))
                    {
                        dataRetrieval = vistaSite.DataRetrievalDetails[vistaDataTypeKey];
                    }
                    else
                    {
                        dataRetrieval = new DataRetrieval();
                        vistaSite.DataRetrievalDetails.Add(vistaDataTypeKey, dataRetrieval);
                    }

                    // Boolean.Parse throws on anything but "True" or "False" in any case.
                    dataRetrieval.IsHL7Enabled = Boolean.Parse(value.text);
                }

                // These are plain site fields. TimeZone is resolved to a TimeZoneInfo from the id
                // that SaveVistASite stored from TimeZone.Id.
                switch (element.Key)
                {
                    case "Name":
                        // An as cast that yields null for a non-ST value makes .text throw, so
                        // each of these keys must hold an ST.
                        vistaSite.Name = (element.Value as ST).text;
                        break;
                    case "MDWSVistANumber":
                        vistaSite.Number = (element.Value as ST).text;
                        break;
                    case "OdbcConnectionString":
                        vistaSite.OdbcConnectionString = (element.Value as ST).text;
                        break;
                    case "OdbcPassword":
                        vistaSite.OdbcPassword = (element.Value as ST).text;
                        break;
                    case "OdbcUser":
                        vistaSite.OdbcUser = (element.Value as ST).text;
                        break;
                    case "TimeZone":
                        // FindSystemTimeZoneById throws if the stored id is not a time zone on
                        // this machine.
                        vistaSite.TimeZone = TimeZoneInfo.FindSystemTimeZoneById((element.Value as ST).text);
                        break;
                    case "MDWSEndpointConfigKey":
                        vistaSite.MdwsEndpointConfigKey = (element.Value as ST).text;
                        break;
                }
            }
            finally
            {
                if(IWTrace.IsExitEnabled)
                {
                    IWTrace.Exit(MethodBase.GetCurrentMethod(), DateTime.UtcNow, methodStart);
                }
            }
        }

        /// <summary>
        /// Gets the current marquee message.
        /// </summary>
        /// <param name="domainId">The domain id.</param>
        /// <returns>A marquee message</returns>
        public string GetMarquee(string domainId)
        {
            DateTime methodStart = DateTime.UtcNow;

            if (IWTrace.IsEntryEnabled)
            {
                IWTrace.Entry(MethodBase.GetCurrentMethod(), methodStart);
            }

            try
            {
                // "MarqueeText" serves as both prefix and section key, so a domain holds a single
                // marquee.
                var config = BMService.TORSATRAFactory.ConfigurationOperationsClientFromWCF.GetApplicationConfiguration(
                    domainId,
                    "MarqueeText",
                    string.Empty);

                if (config.SectionList != null)
                {

                    // When a list is returned it must contain "MarqueeText"; an empty one gives an
                    // empty string.
                    var element = config.SectionList["MarqueeText"].FirstOrDefault();

                    // An empty section, such as the one SaveMarquee stores for a null marquee,
                    // returns the empty string at the end of the method.
                    if (element != null)
                    {
                        return ((ST)element.Value).text;
                    }
                }
                return string.Empty;
            }
            finally
            {
                if(IWTrace.IsExitEnabled)
                {
                    IWTrace.Exit(MethodBase.GetCurrentMethod(), DateTime.UtcNow, methodStart);
                }
            }
        }

        /// <summary>
        /// Saves the marquee.
        /// </summary>
        /// <param name="marquee">The marquee to save.</param>
        /// <param name="domainId">The domain id.</param>
        public void SaveMarquee(string marquee, string domainId)
        {
            DateTime methodStart = DateTime.UtcNow;

            if (IWTrace.IsEntryEnabled)
            {
                IWTrace.Entry(MethodBase.GetCurrentMethod(), methodStart);
            }

            try
            {
                // The read passes the section key as both arguments, while the write below passes
                // an empty key.
                var config = BMService.TORSATRAFactory.ConfigurationOperationsClientFromWCF.GetApplicationConfiguration(
                    domainId,
                    "MarqueeText",
                    "MarqueeText");

                // Get the configuration for the current domain
                config.ConfigType = TORSATRA.DataContracts.ConfigType.Domain;
                config.UserName = string.Empty;
                config.Domain = domainId;

                if (config.SectionList == null)
                {
                    config.SectionList = new Dictionary<string, List<TORSATRA.DataContracts.Element>>();
                }

                // The marquee section ends up with either zero or one element, which is all
                // GetMarquee reads.
                var elementList = new List<TORSATRA.DataContracts.Element>();

                // A null marquee stores an empty section, which GetMarquee reads back as an empty
                // string.
                if (marquee != null)
                {
                    elementList.Add(
                        new TORSATRA.DataContracts.Element
                        {
                            Key = "MarqueeText",
                            Value = new ST(marquee),
                            FriendlyName = string.Empty
                        });
                }

                config.SectionList["MarqueeText"] = elementList;

                BMService.TORSATRAFactory.ConfigurationOperationsClientFromWCF.SetApplicationConfiguration(
                    config,
                    "MarqueeText",
                    string.Empty);
            }
            finally
            {
                if(IWTrace.IsExitEnabled)
                {
                    IWTrace.Exit(MethodBase.GetCurrentMethod(), DateTime.UtcNow, methodStart);
                }
            }
        }

        /// <summary>
        /// Gets the Facility MedicalCenterIDs by the list of FacilityIIs.
        /// </summary>
        /// <param name="domainId">The domain id.</param>
        /// <param name="facilityIIList"> The list of facilities.</param>
        /// <returns>Semicolon delimited string of entries in format FacilityExt,TimeDiffMinutes,MedicalCenterID</returns>
        public string GetFacMedicalCenterIds(string domainId, IList<II> facilityIIList)
        {
            DateTime methodStart = DateTime.UtcNow;

            if (IWTrace.IsEntryEnabled)
            {
                IWTrace.Entry(MethodBase.GetCurrentMethod(), methodStart);
            }

            try
            {
                // Entries are appended in input order. An empty facility list gives an empty
                // string.
                string facMCIds = string.Empty;
                TORSATRA.DataContracts.Configuration config = null;
                foreach (II facilityID in facilityIIList)
                {
                    var configId = "FacilitySettings " + facilityID.extension.ToUpper();
                    // One configuration read is made per facility, so the number of calls grows
                    // with the length of the list.
                    config = BMService.TORSATRAFactory.ConfigurationOperationsClientFromWCF.GetApplicationConfiguration(
                                        domainId,
                                        configId,
                                        configId);

                    // The offset is the facility's current UTC offset in minutes, e.g. "60" one
                    // hour ahead of UTC; it follows daylight saving as of now.
                    var currentUTCDateTime = DateTime.UtcNow;
                    // The time zone comes from the facility lookup helper, not from the
                    // FacilitySiteTimeZone element of the section read above.
                    var TZ = FacadeUtil.GetFacilityTimeZoneInfoByFacilityId(facilityID);
                    var convertedDate = TimeZoneInfo.ConvertTimeFromUtc(currentUTCDateTime, TZ);
                    // Each entry is "extension,offsetMinutes,medicalCenterId", entries joined with
                    // ";", e.g. "ABC,-300,123;DEF,60,EMPTY_CODE".
                    string timeDiff = convertedDate.Subtract(currentUTCDateTime).TotalMinutes.ToString();

                    // The entry starts with the extension as passed, not upper-cased like the
                    // section id, so callers get back the spelling they sent.
                    var facilityIDTimeDiff = facilityID.extension
                                             + ","
                                             + timeDiff;

                    if (config.SectionList != null && config.SectionList.ContainsKey(configId))
                    {
                        var value = config.SectionList[configId]
                            .Where(a => a.Key == "MedicalCenterID")
                            .FirstOrDefault();
                        if (value == null)
                        {
                            // The first entry gets no leading ";". Later ones are joined with ";",
                            // so the string never starts or ends with the separator.
                            if (string.IsNullOrEmpty(facMCIds))
                                facMCIds = facilityIDTimeDiff + ",EMPTY_CODE";
                            else
                                facMCIds += ";" + facilityIDTimeDiff + ",EMPTY_CODE";
                            continue;
                        }
                        // A blank or whitespace-only ID is reported as EMPTY_CODE, the same as a
                        // missing one.
                        string mcId = (string.IsNullOrWhiteSpace(((ST)value.Value).text)) ? "EMPTY_CODE" : ((ST)value.Value).text;
                        
                        if (string.IsNullOrEmpty(facMCIds))
                            facMCIds = facilityIDTimeDiff + "," + mcId;
                        else
                            facMCIds += ";" + facilityIDTimeDiff + "," + mcId;
                        continue;
                    }
                    // A facility with no stored settings still gets an entry, with EMPTY_CODE.
                    if (string.IsNullOrEmpty(facMCIds))
                        facMCIds = facilityIDTimeDiff + ",EMPTY_CODE";
                    else
                        facMCIds += ";" + facilityIDTimeDiff + ",EMPTY_CODE";
                }

                return facMCIds;
            }
            finally
            {
                if(IWTrace.IsExitEnabled)
                {
                    IWTrace.Exit(MethodBase.GetCurrentMethod(), DateTime.UtcNow, methodStart);
                }
            }
        }

        /// <summary>
        /// Gets the is evacuaion mode.
        /// </summary>
        /// <param name="domainId">The domain id.</param>
        /// <param name="facilityExtension">The facility extension.</param>
        /// <returns>The current evacuation mode.</returns>
        public bool GetIsEvacuation(string domainId, string facilityExtension)
        {
            DateTime methodStart = DateTime.UtcNow;

            if (IWTrace.IsEntryEnabled)
            {
                IWTrace.Entry(MethodBase.GetCurrentMethod(), methodStart);
            }

            try
            {
                // For example, extension "abc" gives "IsEvacuation ABC". The prefix passed below
                // is "IsEvacuation" with no trailing space.
                var configId = "IsEvacuation " + facilityExtension.ToUpper();
                var config = BMService.TORSATRAFactory.ConfigurationOperationsClientFromWCF.GetApplicationConfiguration(
                    domainId,
                    "IsEvacuation",
                    configId);

                if (config.SectionList != null)
                {
                    // When a list is returned, it must contain this facility's key; the indexer
                    // throws otherwise.
                    var element = config.SectionList[configId].FirstOrDefault();
                    // Only the exact text "On" means evacuation; anything else, or no element, is
                    // normal mode.
                    if (element != null && ((ST)element.Value).text == "On")
                    {
                        return true;
                    }
                }

                return false;
            }
            finally
            {
                if(IWTrace.IsExitEnabled)
                {
                    IWTrace.Exit(MethodBase.GetCurrentMethod(), DateTime.UtcNow, methodStart);
                }
            }
        }

        /// <summary>
        /// Saves the is evacuaion mode.
        /// </summary>
        /// <param name="isEvacuation">If set to true, the application will be in evacuation mode, otherwise the application will be in normal mode.</param>
        /// <param name="domainId">The domain id.</param>
        /// <param name="facilityExtension">The facility extension.</param>
        public void SaveIsEvacuation(bool isEvacuation, string domainId, string facilityExtension)
        {
            DateTime methodStart = DateTime.UtcNow;

            if (IWTrace.IsEntryEnabled)
            {
                IWTrace.Entry(MethodBase.GetCurrentMethod(), methodStart);
            }

            try
            {
                var isEv = string.Empty;

                // The stored text is "On" or "Off"; readers compare against "On" only.
                if (isEvacuation)
                {
                    isEv = "On";
                }
                else
                {
                    isEv = "Off";
                }

                var configId = "IsEvacuation " + facilityExtension.ToUpper();
                var config = BMService.TORSATRAFactory.ConfigurationOperationsClientFromWCF.GetApplicationConfiguration(
                    domainId,
                    "IsEvacuation",
                    configId);

                // Get the configuration for the current domain
                config.ConfigType = TORSATRA.DataContracts.ConfigType.Domain;
                config.UserName = string.Empty;
                config.Domain = domainId;

                if (config.SectionList == null)
                {
                    config.SectionList = new Dictionary<string, List<TORSATRA.DataContracts.Element>>();
                }

                // A single element keyed "IsEvacuation" replaces the facility's section on every
                // save.
                var elementList = new List<TORSATRA.DataContracts.Element>();
                elementList.Add(
                    new TORSATRA.DataContracts.Element
                    {
                        Key = "IsEvacuation",
                        Value = new ST(isEv),
                        FriendlyName = string.Empty
                    });

                config.SectionList[configId] = elementList;

                BMService.TORSATRAFactory.ConfigurationOperationsClientFromWCF.SetApplicationConfiguration(
                    config, 
                    "IsEvacuation", 
                    configId);
            }
            finally
            {
                if(IWTrace.IsExitEnabled)
                {
                    IWTrace.Exit(MethodBase.GetCurrentMethod(), DateTime.UtcNow, methodStart);
                }
            }
        }

        /// <summary>
        /// Rebuilds the NumiEntry list from configuration. Each section is one calendar plus the
        /// sites assigned to it, resolved against the calendars of config.Domain and the site list
        /// from the entity interface, and any id that cannot be resolved throws.
        /// </summary>
        private List<NumiEntry> BuildNumiEntries(TORSATRA.DataContracts.Configuration config)
        {
            List<NumiEntry> numiEntries = new List<NumiEntry>();

            // Calendars are read from config.Domain. SaveNumiEntry and DeleteNumiEntry therefore
            // fill in Domain on a never-stored configuration before calling here.
            IList<JobCalendar> jobCalendars = BuildCalendarsFromConfig(config.Domain);
            // The full site list is loaded once per call and then searched for each stored
            // element.
            IList<VistaSite> vistaEntries = FacadeManager.EntityInterface.GetVistaSitesUsingWindowsAuthentication();

            if (config.SectionList != null)
            {
                foreach (var configSection in config.SectionList)
                {
                    NumiEntry numiEntry = new NumiEntry();
                    // Section keys are "NumiEntry" followed directly by the calendar id, with no
                    // space.
                    string schedulerId = configSection.Key.Replace("NumiEntry", string.Empty);
                    // Every stored entry must name an existing calendar; First throws otherwise,
                    // which also blocks saves and deletes that rebuild the list.
                    numiEntry.Calendar = jobCalendars.First(s => s.Id == schedulerId);
                    numiEntry.Sites = new List<VistaSite>();

                    foreach (var element in configSection.Value)
                    {
                        // An as cast gives null for a non-ST value, and reading .text on the next
                        // line then throws.
                        var valSt = element.Value as ST;
                        // Each element stores the site extension as key and the root as value;
                        // both must match a known VistA site, case-insensitively.
                        var vistASiteId = new II(valSt.text, element.Key);
                        var vistaSite = vistaEntries.First(s => s.Id.extension.Equals(vistASiteId.extension, StringComparison.InvariantCultureIgnoreCase)
                            && s.Id.root.Equals(vistASiteId.root, StringComparison.InvariantCultureIgnoreCase));

                        numiEntry.Sites.Add(vistaSite);
                    }

                    numiEntries.Add(numiEntry);
                }
            }

            return numiEntries;
        }

        /// <summary>
        /// Writes numiEntries into config in memory only. The caller persists the result with
        /// SetApplicationConfiguration.
        /// </summary>
        private void SaveNumiEntries(TORSATRA.DataContracts.Configuration config, List<NumiEntry> numiEntries)
        {
            if (config.SectionList != null)
            {
                // All NumiEntry sections are removed before writing, so the list given is the
                // complete new set.
                List<string> schedulerIds = config.SectionList.Keys.Where(s => s.StartsWith("NumiEntry")).ToList();
                schedulerIds.ForEach(s => { config.SectionList.Remove(s); });
            }

            foreach (NumiEntry numiEntry in numiEntries)
            {
                // Each site becomes an element keyed by its extension, with its root as ST text,
                // the pair BuildNumiEntries matches on.
                List<TORSATRA.DataContracts.Element> elements = numiEntry.Sites.Select(s => new TORSATRA.DataContracts.Element()
                {
                    Key = s.Id.extension,
                    Value = new ST(s.Id.root),
                    FriendlyName = ""
                }).ToList();

                if (config.SectionList == null)
                {
                    config.SectionList = new Dictionary<string, List<TORSATRA.DataContracts.Element>>();
                }

                // For example, calendar id "C1" gives "NumiEntryC1" with no space, which the
                // reader's Replace turns back into "C1".
                config.SectionList["NumiEntry" + numiEntry.Calendar.Id] = elements;
            }
        }

        /// <summary>
        /// Returns the domain's NumiEntry list, or an empty list when nothing is stored.
        /// </summary>
        public IList<NumiEntry> GetNumiEntries(string domainId)
        {
            var numiEntries = new List<NumiEntry>();

            var config = BMService.TORSATRAFactory.ConfigurationOperationsClientFromWCF.GetApplicationConfiguration(
                 domainId,
                 "NumiEntry",
                 string.Empty);

            // A null configuration, a null section list and an empty one all give the empty result
            // without calling the calendar or site services.
            if (config != null && config.SectionList != null && config.SectionList.Count > 0)
                numiEntries = BuildNumiEntries(config);

            return numiEntries;
        }

        /// <summary>
        /// Adds or replaces the entry of numiEntry's calendar by rebuilding the full list, writes
        /// the whole NumiEntry configuration, and then raises the refresh flag.
        /// </summary>
        public void SaveNumiEntry(NumiEntry numiEntry, string domainId)
        {
            var config = BMService.TORSATRAFactory.ConfigurationOperationsClientFromWCF.GetApplicationConfiguration(
               domainId,
               "NumiEntry",
               string.Empty);

            // The owner fields are filled only for a configuration that has never been stored, and
            // a stored one keeps its own.
            if (string.IsNullOrEmpty(config.Domain))
            {
                config.ConfigType = TORSATRA.DataContracts.ConfigType.Domain;
                config.UserName = string.Empty;
                config.Domain = domainId;
            }

            // The rebuilt list holds full calendar and site objects, so SaveNumiEntries can
            // rewrite every section from it.
            var numiEntries = BuildNumiEntries(config);
            // Entries are identified by calendar id, so saving with an existing calendar replaces
            // that entry.
            int indexOfRecord = numiEntries.FindIndex((s) => s.Calendar.Id == numiEntry.Calendar.Id);
            if (indexOfRecord == -1)
                numiEntries.Add(numiEntry);
            else
                numiEntries[indexOfRecord] = numiEntry;

            SaveNumiEntries(config, numiEntries);

            BMService.TORSATRAFactory.ConfigurationOperationsClientFromWCF.SetApplicationConfiguration(config, "NumiEntry", string.Empty);
            // The refresh signal is sent after the write; a failure is only traced.
            RefreshNumiCommands();
        }

        /// <summary>
        /// Shared by save and delete. Catching and tracing the exception keeps a write that has
        /// already succeeded from being reported as failed.
        /// </summary>
        private void RefreshNumiCommands()
        {
            try
            {
                BMService.TORSATRAFactory.VistaQueryClient.SetRefreshNumiCommandsFlag();
            }
            catch (Exception ex)
            {
                Tracer.TraceException(ex);
            }
        }

        /// <summary>
        /// Removes the entry whose calendar id equals schedulerId, writing the configuration only
        /// when an entry was found.
        /// </summary>
        public void DeleteNumiEntry(string schedulerId, string domainId)
        {
            // Get the configuration
            var config =
                BMService.TORSATRAFactory.ConfigurationOperationsClientFromWCF.GetApplicationConfiguration(
                    domainId,
                    "NumiEntry",
                    string.Empty);


            // Only Domain is filled in here, because BuildNumiEntries needs it for the calendar
            // read. ConfigType and UserName are left as read.
            if (string.IsNullOrEmpty(config.Domain))
            {
                config.Domain = domainId;
            }

            var numiEntries = BuildNumiEntries(config);
            // The match on the calendar id is exact and case-sensitive.
            int indexOfRecord = numiEntries.FindIndex((s) => s.Calendar.Id == schedulerId);
            if (indexOfRecord != -1)
            {
                numiEntries.RemoveAt(indexOfRecord);
                SaveNumiEntries(config, numiEntries);

                BMService.TORSATRAFactory.ConfigurationOperationsClientFromWCF.SetApplicationConfiguration(config, "NumiEntry", string.Empty);
            }
            // The refresh is signalled even when no entry matched the id.
            RefreshNumiCommands();
        }

        /// <summary>
        /// Same shape as GetNumiEntries, but for the WhiteboardReportEntry configuration, with
        /// facilities in place of sites.
        /// </summary>
        public List<WhiteboardReportConfigEntry> GetWhiteboardReportEntries(string domainId)
        {
            DateTime methodStart = DateTime.UtcNow;

            if (IWTrace.IsEntryEnabled)
            {
                IWTrace.Entry(MethodBase.GetCurrentMethod(), methodStart);
            }

            try
            {
                var whiteboardReportConfigEntries = new List<WhiteboardReportConfigEntry>();

                var config = BMService.TORSATRAFactory.ConfigurationOperationsClientFromWCF.GetApplicationConfiguration(
                     domainId,
                     "WhiteboardReportEntry",
                     string.Empty);

                // A null configuration, a null section list and an empty one all give the empty
                // list without loading calendars or facilities.
                if (config != null && config.SectionList != null && config.SectionList.Count > 0)
                    whiteboardReportConfigEntries = BuildWhiteboardReportEntries(config);

                return whiteboardReportConfigEntries;
            }
            finally
            {
                if (IWTrace.IsExitEnabled)
                {
                    IWTrace.Exit(MethodBase.GetCurrentMethod(), DateTime.UtcNow, methodStart);
                }
            }
        }

        /// <summary>
        /// Finds the first whiteboard section that lists the facility by extension and returns that
        /// section's calendar, deserialized from its JobCalendar section, or null.
        /// </summary>
        public JobCalendar GetFacilityWhiteboardReportScheduler(string domainId, II facilityId)
        {
            DateTime methodStart = DateTime.UtcNow;

            if (IWTrace.IsEntryEnabled)
            {
                IWTrace.Entry(MethodBase.GetCurrentMethod(), methodStart);
            }

            try
            {
                var config = BMService.TORSATRAFactory.ConfigurationOperationsClientFromWCF.GetApplicationConfiguration(
                     domainId,
                     "WhiteboardReportEntry",
                     string.Empty);

                if (config.SectionList != null)
                {
                    foreach (var configSection in config.SectionList)
                    {
                        foreach (var element in configSection.Value)
                        {
                            // Only the extension is compared, case-insensitively; the facility's
                            // root is not checked in this lookup.
                            if (element.Key.Equals(facilityId.extension,
                                StringComparison.InvariantCultureIgnoreCase))
                            {
                                // The scheduler id is the section key minus
                                // "WhiteboardReportEntry"; the first section listing this facility
                                // decides the result.
                                var schedulerId = configSection.Key.Replace("WhiteboardReportEntry", string.Empty);

                                var configId = "JobCalendar " + schedulerId;
                                // config is reused for the calendar read. Every path from here
                                // returns, so the whiteboard configuration is not needed again.
                                config = TORSATRA.ServicesWrapper.BMService.TORSATRAFactory.ConfigurationOperationsClientFromWCF.GetApplicationConfiguration(domainId, "JobCalendar ", configId);

                                if (config.SectionList != null)
                                {
                                    // The calendar is read from the first element of its section,
                                    // the XML written by SaveCalendar.
                                    var elementList = config.SectionList[configId].FirstOrDefault();
                                    if (elementList != null)
                                    {
                                        var serializer = new XmlSerializer(typeof(JobCalendar));
                                        using (var stringReader = new StringReader((elementList.Value as ST).text))
                                        {
                                            return (JobCalendar)serializer.Deserialize(stringReader);
                                        }
                                    }
                                }

                                // A facility that is listed but whose calendar cannot be read
                                // gives null and stops the search.
                                return null;
                            }
                        }
                    }
                }

                return null;
            }
            finally
            {
                if (IWTrace.IsExitEnabled)
                {
                    IWTrace.Exit(MethodBase.GetCurrentMethod(), DateTime.UtcNow, methodStart);
                }
            }
        }

        /// <summary>
        /// Moves one facility from oldSchedulerId's whiteboard section to newSchedulerId's and
        /// writes the whole WhiteboardReportEntry configuration. No refresh flag is raised here.
        /// </summary>
        public void SaveFacilityWhiteboardReportScheduler(string domainId, string newSchedulerId, string oldSchedulerId, II facilityId)
        {
            DateTime methodStart = DateTime.UtcNow;

            if (IWTrace.IsEntryEnabled)
            {
                IWTrace.Entry(MethodBase.GetCurrentMethod(), methodStart);
            }

            try
            {
                var config = BMService.TORSATRAFactory.ConfigurationOperationsClientFromWCF.GetApplicationConfiguration(
                    domainId,
                    "WhiteboardReportEntry",
                    string.Empty);

                // The owner fields are filled only for a configuration that has never been stored.
                if (string.IsNullOrEmpty(config.Domain))
                {
                    config.ConfigType = TORSATRA.DataContracts.ConfigType.Domain;
                    config.UserName = string.Empty;
                    config.Domain = domainId;
                }

                if (config.SectionList == null)
                {
                    config.SectionList = new Dictionary<string, List<TORSATRA.DataContracts.Element>>();
                }

                var wrScheduler = new StringBuilder();
                // The new section key is built even for an empty newSchedulerId, but it is only
                // used inside the non-empty branch below.
                var sbNewscheduler = new StringBuilder();

                sbNewscheduler.Append("WhiteboardReportEntry");
                sbNewscheduler.Append(newSchedulerId);

                // The facility is first removed from its old scheduler, then added to the new one;
                // a blank new id only removes it.
                if (!string.IsNullOrEmpty(oldSchedulerId))
                {
                    wrScheduler.Append("WhiteboardReportEntry");
                    wrScheduler.Append(oldSchedulerId);

                    if (config.SectionList != null && 
                        config.SectionList.ContainsKey(wrScheduler.ToString()))
                    {
                        // The stored list is changed in place. If the old and new ids are equal,
                        // the facility is removed and then re-added at the end of the same list.
                        List<TORSATRA.DataContracts.Element> wrFacilities = config.SectionList[wrScheduler.ToString()];
                        TORSATRA.DataContracts.Element element = wrFacilities.
                            Where(a => a.Key.Equals(facilityId.extension,
                            StringComparison.InvariantCultureIgnoreCase)).FirstOrDefault();
                        
                        // Remove with a null element does nothing, so an old scheduler that did
                        // not list the facility is left unchanged.
                        wrFacilities.Remove(element);

                        config.SectionList[wrScheduler.ToString()] = wrFacilities;
                    }

                }

                if (!string.IsNullOrEmpty(newSchedulerId))
                {
                    List<TORSATRA.DataContracts.Element> wrFacilities = new List<TORSATRA.DataContracts.Element>();
                    if (config.SectionList.ContainsKey(sbNewscheduler.ToString()))
                    {
                        wrFacilities = config.SectionList[sbNewscheduler.ToString()];
                    }
                    // The facility is stored with its extension as key and its root as ST text,
                    // matching BuildWhiteboardReportEntries.
                    TORSATRA.DataContracts.Element element = new TORSATRA.DataContracts.Element
                    {
                        Key = facilityId.extension,
                        Value = new ST(facilityId.root),
                        FriendlyName = ""
                    };

                    // Adding does not check for duplicates, so saving the same facility twice
                    // under one scheduler lists it twice.
                    wrFacilities.Add(element);

                    config.SectionList[sbNewscheduler.ToString()] = wrFacilities;
                }

                // A section left empty by the removal is still written, as an empty list.
                // BuildWhiteboardReportEntries reads it back as an entry with no facilities.
                BMService.TORSATRAFactory.ConfigurationOperationsClientFromWCF.SetApplicationConfiguration(config,
                    "WhiteboardReportEntry", string.Empty);
            }
            finally
            {
                if (IWTrace.IsExitEnabled)
                {
                    IWTrace.Exit(MethodBase.GetCurrentMethod(), DateTime.UtcNow, methodStart);
                }
            }
        }

        /// <summary>
        /// Adds or replaces the entry for the calendar of whiteboardReportEntry by rebuilding the
        /// full list, then writes the configuration and raises the refresh flag.
        /// </summary>
        public void SaveWhiteboardReportEntry(WhiteboardReportConfigEntry whiteboardReportEntry, string domainId)
        {
            DateTime methodStart = DateTime.UtcNow;

            if (IWTrace.IsEntryEnabled)
            {
                IWTrace.Entry(MethodBase.GetCurrentMethod(), methodStart);
            }

            try
            {
                var config = BMService.TORSATRAFactory.ConfigurationOperationsClientFromWCF.GetApplicationConfiguration(
                     domainId,
                     "WhiteboardReportEntry",
                     string.Empty);

                if (string.IsNullOrEmpty(config.Domain))
                {
                    config.ConfigType = TORSATRA.DataContracts.ConfigType.Domain;
                    config.UserName = string.Empty;
                    config.Domain = domainId;
                }

                // Rebuilding resolves every stored calendar and facility, so one stored entry that
                // cannot be resolved stops this save.
                var whiteboardReportEntries = BuildWhiteboardReportEntries(config);
                // Entries are identified by calendar id, so an existing calendar's facility list
                // is replaced.
                int indexOfRecord = whiteboardReportEntries.FindIndex((s) => s.Calendar.Id == whiteboardReportEntry.Calendar.Id);
                if (indexOfRecord == -1)
                    whiteboardReportEntries.Add(whiteboardReportEntry);
                else
                    whiteboardReportEntries[indexOfRecord] = whiteboardReportEntry;

                SaveWhiteboardReportEntries(config, whiteboardReportEntries);

                BMService.TORSATRAFactory.ConfigurationOperationsClientFromWCF.SetApplicationConfiguration(config, "WhiteboardReportEntry", string.Empty);
                RefreshWhiteboardReportCommands();
            }
            finally
            {
                if (IWTrace.IsExitEnabled)
                {
                    IWTrace.Exit(MethodBase.GetCurrentMethod(), DateTime.UtcNow, methodStart);
                }
            }
        }

        /// <summary>
        /// Removes the entry whose calendar id equals schedulerId and signals the refresh whether
        /// or not an entry was found.
        /// </summary>
        public void DeleteWhiteboardReportEntry(string schedulerId, string domainId)
        {
            DateTime methodStart = DateTime.UtcNow;

            if (IWTrace.IsEntryEnabled)
            {
                IWTrace.Entry(MethodBase.GetCurrentMethod(), methodStart);
            }

            try
            {
                // Get the configuration
                var config =
                    BMService.TORSATRAFactory.ConfigurationOperationsClientFromWCF.GetApplicationConfiguration(
                        domainId,
                        "WhiteboardReportEntry",
                        string.Empty);

                // Domain is not filled in here, so the calendar read inside the builder uses
                // whatever Domain the stored configuration carries.
                var whiteboardReportEntries = BuildWhiteboardReportEntries(config);
                int indexOfRecord = whiteboardReportEntries.FindIndex((s) => s.Calendar.Id == schedulerId);
                if (indexOfRecord != -1)
                {
                    whiteboardReportEntries.RemoveAt(indexOfRecord);
                    SaveWhiteboardReportEntries(config, whiteboardReportEntries);

                    BMService.TORSATRAFactory.ConfigurationOperationsClientFromWCF.SetApplicationConfiguration(config, "WhiteboardReportEntry", string.Empty);
                }
                // The refresh is signalled even when no entry matched the id.
                RefreshWhiteboardReportCommands();
            }
            finally
            {
                if (IWTrace.IsExitEnabled)
                {
                    IWTrace.Exit(MethodBase.GetCurrentMethod(), DateTime.UtcNow, methodStart);
                }
            }
        }

        /// <summary>
        /// Rebuilds the WhiteboardReportConfigEntry list from configuration. Each section is one
        /// calendar with the facilities assigned to it, and any calendar or facility that cannot be
        /// resolved throws.
        /// </summary>
        private List<WhiteboardReportConfigEntry> BuildWhiteboardReportEntries(TORSATRA.DataContracts.Configuration config)
        {
            DateTime methodStart = DateTime.UtcNow;

            if (IWTrace.IsEntryEnabled)
            {
                IWTrace.Entry(MethodBase.GetCurrentMethod(), methodStart);
            }

            try
            {
                var whiteboardReportEntries = new List<WhiteboardReportConfigEntry>();
                var jobCalendars = BuildCalendarsFromConfig(config.Domain).ToList();
                // Facilities are loaded once per call. Each element is then matched on both
                // extension and root, case-insensitively.
                var facilityEntries = FacadeManager.EntityInterface.GetFacilitiesUsingWindowsAuthentication().ToList();

                if (config.SectionList != null)
                {
                    foreach (var configSection in config.SectionList)
                    {
                        WhiteboardReportConfigEntry whiteboardReportEntry = new WhiteboardReportConfigEntry();
                        string schedulerId = configSection.Key.Replace("WhiteboardReportEntry", string.Empty);
                        // Every stored entry must name an existing calendar and each facility must
                        // be known; First throws otherwise.
                        whiteboardReportEntry.Calendar = jobCalendars.First(s => s.Id == schedulerId);
                        whiteboardReportEntry.Facilities = new List<Facility>();

                        foreach (var element in configSection.Value)
                        {
                            var valSt = element.Value as ST;

                            Facility facility = facilityEntries.
                                First(s => s.Id.extension.Equals(element.Key, StringComparison.InvariantCultureIgnoreCase)
                                && s.Id.root.Equals(valSt.text, StringComparison.InvariantCultureIgnoreCase));
                            whiteboardReportEntry.Facilities.Add(facility);
                        }

                        whiteboardReportEntries.Add(whiteboardReportEntry);
                    }
                }

                return whiteboardReportEntries;
            }
            finally
            {
                if (IWTrace.IsExitEnabled)
                {
                    IWTrace.Exit(MethodBase.GetCurrentMethod(), DateTime.UtcNow, methodStart);
                }
            }
        }

        /// <summary>
        /// Writes wrEntries into config in memory only. The callers persist the result afterwards.
        /// </summary>
        private void SaveWhiteboardReportEntries(TORSATRA.DataContracts.Configuration config,
            List<WhiteboardReportConfigEntry> wrEntries)
        {
            DateTime methodStart = DateTime.UtcNow;

            if (IWTrace.IsEntryEnabled)
            {
                IWTrace.Entry(MethodBase.GetCurrentMethod(), methodStart);
            }

            try
            {
                if (config.SectionList != null)
                {
                    // All whiteboard sections are removed first, so the list passed is the
                    // complete new set.
                    List<string> schedulerIds = config.SectionList.Keys.Where(s => s.StartsWith("WhiteboardReportEntry")).ToList();
                    schedulerIds.ForEach(s => { config.SectionList.Remove(s); });
                }

                foreach (WhiteboardReportConfigEntry wrEntry in wrEntries)
                {
                    List<TORSATRA.DataContracts.Element> elements = wrEntry.Facilities.Select(s => new TORSATRA.DataContracts.Element()
                    {
                        Key = s.Id.extension,
                        Value = new ST(s.Id.root),
                        FriendlyName = ""
                    }).ToList();

                    if (config.SectionList == null)
                    {
                        config.SectionList = new Dictionary<string, List<TORSATRA.DataContracts.Element>>();
                    }

                    // For example, calendar id "C1" gives "WhiteboardReportEntryC1" with no space,
                    // which the reader's Replace turns back into "C1".
                    config.SectionList["WhiteboardReportEntry" + wrEntry.Calendar.Id] = elements;
                }
            }
            finally
            {
                if (IWTrace.IsExitEnabled)
                {
                    IWTrace.Exit(MethodBase.GetCurrentMethod(), DateTime.UtcNow, methodStart);
                }
            }
        }

        /// <summary>
        /// Shared by the whiteboard save and delete. A failure to raise the flag is traced and does
        /// not undo a write that has already succeeded.
        /// </summary>
        private void RefreshWhiteboardReportCommands()
        {
            DateTime methodStart = DateTime.UtcNow;

            if (IWTrace.IsEntryEnabled)
            {
                IWTrace.Entry(MethodBase.GetCurrentMethod(), methodStart);
            }

            try
            {
                try
                {
                    BMService.TORSATRAFactory.VistaQueryClient.SetRefreshWhiteboardReportCommandsFlag();
                }
                catch (Exception ex)
                {
                    Tracer.TraceException(ex);
                }
            }
            finally
            {
                if (IWTrace.IsExitEnabled)
                {
                    IWTrace.Exit(MethodBase.GetCurrentMethod(), DateTime.UtcNow, methodStart);
                }
            }
        }
        
        /// <summary>
        /// Loads everything the home page needs for one facility in one batch read through the
        /// Windows-authenticated client. It fills the out values with the same rules as
        /// GetFacilitySettings, GetMarquee, GetIsEvacuation and GetModules, including the module
        /// writes and deletes.
        /// </summary>
        public void GetConfigurationsForHomePage(II facilityId, out bool isEvacuation, out string marqueeText, out FacilitySettings facilitySettings, out List<Module> flags)
        {
            DateTime methodStart = DateTime.UtcNow;

            if (IWTrace.IsEntryEnabled)
            {
                IWTrace.Entry(MethodBase.GetCurrentMethod(), methodStart);
            }

            try
            {
                // The domain is the root of the facility II, as in GetFacilitySettings.
                var domainId = facilityId.root;
                var facilitySettingsId = "FacilitySettings " + facilityId.extension.ToUpper();
                var isEvacuationId = "IsEvacuation " + facilityId.extension.ToUpper();
                var bedboardModuleId = "BedBoardModule " + facilityId.extension.ToUpper();

                List<string> configIDs = new List<string>();
                configIDs.Add(facilitySettingsId);
                configIDs.Add("Sister Sites");
                configIDs.Add("MarqueeText");
                configIDs.Add(isEvacuationId);
                configIDs.Add(bedboardModuleId);

                // All five configurations are fetched in one call and then looked up by these same
                // ids, so every id added to the list must be read back with the identical string.
                var configs = BMService.TORSATRAFactory.ConfigurationOperationsClientWindows.GetApplicationConfigurationForHomePage(domainId, configIDs);

                // The batch result is indexed by the same id strings that were requested. A
                // missing id makes the dictionary indexer throw.
                var config = configs[facilitySettingsId];

                facilitySettings = new FacilitySettings();
                facilitySettings.SisterSitesGroups = new List<SisterSitesGroup>();

                // When a list is returned, it must contain the facility's own section, as in
                // GetFacilitySettings.
                if (config.SectionList != null)
                {
                    // Check for Facility Settings
                    foreach (var element in config.SectionList[facilitySettingsId])
                    {
                        BuildFacilitySettingsFromConfiguration(element, facilitySettings);
                    }
                }

                // Get Sister Sites
                config = configs["Sister Sites"];             
                if (config.SectionList != null)
                {
                    foreach (var element in config.SectionList["Sister Sites"])
                    {
                        var groups = ((ST)element.Value).text;
                        // This is a substring match on the stored site code list, so a facility
                        // code that is contained in a longer code also matches that group.
                        if (groups.Contains(facilityId.extension))
                        {
                            facilitySettings.SisterSitesGroups.Add(new SisterSitesGroup()
                            {
                                RecordNumber = Convert.ToInt32(element.Key),
                                SiteCodeList = groups
                            });
                        }
                    }
                }

                //get marquee
                config = configs["MarqueeText"];
                // Each out value gets its default before its lookup, so every out parameter is
                // assigned even when nothing is stored.
                marqueeText = string.Empty;
                if (config.SectionList != null)
                {
                    var element = config.SectionList["MarqueeText"].FirstOrDefault();
                    if (element != null)
                    {
                        marqueeText = ((ST)element.Value).text;
                    }
                }

                config = configs[isEvacuationId];

                //get isEvacuation
                isEvacuation = false;
                if (config.SectionList != null)
                {
                    var value = config.SectionList[isEvacuationId].FirstOrDefault();
                    if (value != null)
                    {
                        // Only the exact text "On" means evacuation, matching GetIsEvacuation.
                        if (((ST)value.Value).text == "On")
                        {
                            isEvacuation = true;
                        }
                        else
                        {
                            isEvacuation = false;
                        }
                    }
                }

                //get flags
                flags = new List<Module>();
                // The vocabulary drives module reconciliation here just as it does in GetModules.
                var configCodes = FacadeManager.VocabularyInterface.GetVocabulary(Vocabulary.Configuration_Codes);
                var currentInUseValue =
                    ((List<CD>) FacadeManager.VocabularyInterface.GetVocabulary(Vocabulary.Yes_No_Values))
                        .Find(a => a.code == "Yes");

                Module module = null;
                // This repeats the module reconciliation of GetModules against the batch-loaded
                // configuration, including the writes for missing modules and the deletes for
                // retired ones.
                config = configs[bedboardModuleId];

                // Without stored sections, every vocabulary code is treated as missing below and
                // is created with the "Yes" in-use value.
                if (config.SectionList != null)
                {
                    foreach (var configSection in config.SectionList)
                    {
                        // Check for BedBoard module records
                        module = new Module();
                        // Unlike GetModules, no prefix filter is applied here; every section in
                        // this configuration is treated as a module.
                        module.Name = configSection.Key.Replace(bedboardModuleId + " ", string.Empty);
                        module.Code =
                            configCodes.Where(cd => cd.displayName == module.Name).Select(cd => cd.code).FirstOrDefault()
                            ?? string.Empty;

                        foreach (var element in configSection.Value)
                        {
                            module.CurrentlyInUse = (CD)element.Value;
                        }

                        flags.Add(module);
                    }
                }

                // Get the flags from vocabulary
                foreach (var moduleCD in configCodes)
                {
                    if (flags.ToList().Find(a => a.Name == moduleCD.displayName) == null)
                    {
                        module = new Module();
                        module.Name = moduleCD.displayName;
                        module.Code =
                            configCodes.Where(cd => cd.displayName == module.Name).Select(cd => cd.code).FirstOrDefault()
                            ?? string.Empty;
                        module.CurrentlyInUse = currentInUseValue;
                        flags.Add(module);
                        // Missing modules are written one by one through AddEditModule, which
                        // reads and writes through the FromWCF client rather than the Windows
                        // client used for the batch read.
                        AddEditModule(module, domainId, facilityId);
                    }
                }

                // The loop runs backwards so that a removal does not shift the indexes still to be
                // visited. Each removed module is also deleted from storage.
                for (int index = flags.Count; index > 0; index--)
                {
                    var mod = flags[index - 1];
                    if (configCodes.Find(a => a.displayName == mod.Name) == null)
                    {
                        flags.Remove(mod);
                        DeleteModule(mod, domainId, facilityId);
                    }
                }

            }
            finally
            {
                if (IWTrace.IsExitEnabled)
                {
                    IWTrace.Exit(MethodBase.GetCurrentMethod(), DateTime.UtcNow, methodStart);
                }
            }
        }
    }
}
