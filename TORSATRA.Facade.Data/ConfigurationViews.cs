/*
 * Settings views that the configuration operations read and save: VistA site settings, facility
 * settings with their sister-site groups, EMS and event notification recipients, and the calendar
 * entries of scheduled jobs. Every member is a plain auto-property with no checks. A list property
 * stays null until a caller assigns one, and an unset int reads as 0.
 */
using System.Collections.Generic;
using MinoTia.HL7.ITS;
using TORSATRA.VistaIntegration.FacadeContracts;

namespace TORSATRA.Facade.Data
{
    /// <summary>
    /// Read and written per VistA site through GetVistASettings and SaveVistASettings, keyed by the
    /// site's id.
    /// </summary>
    public class VistASettings
    {
        public CD SiteTimeZone { get; set; }

        public int LocalTimeAdjust { get; set; }
    }

    /// <summary>
    /// Read and saved whole per facility id through GetFacilitySettings and SaveFacilitySettings,
    /// and also returned as an out value of GetConfigurationsForHomePage.
    /// </summary>
    public class FacilitySettings
    {
        public string ADTPrefix { get; set; }

        public string ADTSuffix { get; set; }

        public string TORSATRAServerTimeZone { get; set; }

        public string IntegratedSiteSisterList { get; set; }

        public string MedicalCenterID { get; set; }

        public string WardPrefix { get; set; }

        public string WardSuffix { get; set; }

        public string SiteAlias1 { get; set; }

        public string SiteAlias2 { get; set; }

        public string SiteAlias3 { get; set; }

        public string EMSMailSender { get; set; }

        public string EventMailSender { get; set; }

        public string BPMailMonitor { get; set; }

        public string EMSDefaultUserName { get; set; }

        public string EMSDefaultPassword { get; set; }

        public string KioskDefaultUserName { get; set; }

        public string KioskDefaultPassword { get; set; }

        public CD AutoRemovalWaitingList { get; set; }

        public CD IntegratedFacility { get; set; }

        public CD FacilitySiteTimeZone { get; set; }

        public int IntegratedSiteSisterGroupId { get; set; }

        public int LocalTimeAdjust { get; set; }

        /// <summary>
        /// The class never creates this list, so it is null on a new instance until a caller
        /// assigns it.
        /// </summary>
        public List<SisterSitesGroup> SisterSitesGroups { get; set; }
    }

    public class SisterSitesGroup
    {
        /// <summary>
        /// SaveSisterSites takes a record number as its own argument next to the group, so the two
        /// values can differ.
        /// </summary>
        public int RecordNumber { get; set; }

        public string SiteCodeList { get; set; }
    }

    /// <summary>Who is told when a bed of a location gets dirty or cleaned.</summary>
    public class EMSNotification
    {
        /// <summary>
        /// GetEMSNotification and EMSNotificationExists look entries up by this value within a
        /// domain and facility.
        /// </summary>
        public string Location { get; set; }

        public string EMSEmail { get; set; }

        public string BedControllerEmail { get; set; }

        public string VistaGroupMail { get; set; }

        public CD EMSDirty { get; set; }

        public CD EMSCleaned { get; set; }

        public CD BedControllerDirty { get; set; }

        public CD BedControllerCleaned { get; set; }

        public CD VistaGroupDirty { get; set; }

        public CD VistaGroupCleaned { get; set; }
    }

    public class EventNotification
    {
        public string Name { get; set; }

        /// <summary>
        /// GetEventNotification returns a list for one ward group name, so several entries can
        /// share a ward group. SaveEventNotification and DeleteEventNotification also work per ward
        /// group name.
        /// </summary>
        public string WardGroup { get; set; }

        public string BedControllerEmailAddress { get; set; }

        public CD BedControllerNotification { get; set; }
    }

    /// <summary>The VistA sites whose level of care is fetched on a calendar.</summary>
    public class NumiEntry
    {
        public JobCalendar Calendar { get; set; }

        public List<VistaSite> Sites { get; set; }
    }

    /// <summary>The facilities whose whiteboard report is exported on a calendar.</summary>
    public class WhiteboardReportConfigEntry
    {
        public JobCalendar Calendar { get; set; }

        public List<Facility> Facilities { get; set; }
    }
}
