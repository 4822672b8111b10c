/*
 * Declares the facade's configuration store: VistA sites, job calendars, EMS and event
 * notifications, sister sites, user profiles, modules, facility and VistA settings, the marquee,
 * the evacuation flag, and the Numi and whiteboard report entries. Most calls are scoped by a
 * domain id string, and the notification and module calls are also scoped by a facility id. Each
 * kind follows a get, save and delete pattern. The two notification kinds also have an Exists
 * check.
 */
using System.Collections.Generic;
using MinoTia.HL7.ITS;
using TORSATRA.Facade.Data;
using TORSATRA.VistaIntegration.FacadeContracts;

namespace TORSATRA.Facade.Service
{
    /// <summary>The application's configuration: sites, calendars, notifications, settings.</summary>
    public interface IConfigurationOperations
    {
        IList<VistASite> GetVistaSites(string domainId);

        void SaveVistASite(VistASite vistaSite, string domainId);

        /// <summary>
        /// Deletes by a string site id, unlike GetVistASettings and SaveVistASettings, which take
        /// the site's II.
        /// </summary>
        void DeleteVistaASite(string domainId, string vistSiteId);

        IList<JobCalendar> GetDefinedCalendars(string domainId);

        void SaveCalendar(JobCalendar calendar, string domainId);

        /// <summary>
        /// Deletes by a scheduler id string instead of by a JobCalendar object.
        /// </summary>
        void DeleteCalendar(string schedulerId, string domainId);

        List<EMSNotification> GetEMSNotifications(string domainId, II facilityId);

        EMSNotification GetEMSNotification(string location, string domainId, II facilityId);

        /// <summary>
        /// The isNew flag separates adding from editing. SaveEventNotification uses the same
        /// pattern.
        /// </summary>
        void SaveEMSNotification(EMSNotification notification, string domainId, bool isNew, II facilityId);

        void DeleteEMSNotification(EMSNotification notification, string domainId, II facilityId);

        bool EMSNotificationExists(string location, string domainId, II facilityId);

        List<EventNotification> GetEventNotifications(string domainId, II facilityId);

        /// <summary>
        /// Returns a list despite its singular name, because one ward group name selects several
        /// event notifications. Those entries are saved and deleted together by ward group name.
        /// </summary>
        IList<EventNotification> GetEventNotification(string wardGroupName, string domainId, II facilityId);

        void SaveEventNotification(IList<EventNotification> eventsNotifications, string domainId, bool isNew, II facilityId, string wardGroupName);

        void DeleteEventNotification(string domainId, II facilityId, string wardGroupName);

        bool EventNotificationExists(string wardGroupName, string domainId, II facilityId);

        IList<SisterSitesGroup> GetSisterSites();

        /// <summary>
        /// The record number is passed apart from the group, although SisterSitesGroup also has its
        /// own RecordNumber member.
        /// </summary>
        void SaveSisterSites(int recordNumber, SisterSitesGroup group);

        User GetUserProfile(string username, string domainId);

        void SaveUserProfile(User user);

        IList<Module> GetModules(string domainId, II facilityId);

        void DeleteModule(Module module, string domainId, II facilityId);

        void AddEditModule(Module module, string domainId, II facilityId);

        FacilitySettings GetFacilitySettings(II facilityId);

        void SaveFacilitySettings(II facilityId, FacilitySettings facilitySettings);

        VistASettings GetVistASettings(II vistAId);

        void SaveVistASettings(VistASettings settings, II vistAId);

        int GetRecordsNumberPerPage(string domainId);

        string GetMarquee(string domainId);

        void SaveMarquee(string marquee, string domainId);

        /// <summary>
        /// Returns a single string for a whole list of facility ids.
        /// </summary>
        string GetFacMedicalCenterIds(string domainId, IList<II> facilityIIList);

        /// <summary>
        /// The evacuation flag is keyed by a facility extension string, not by an II.
        /// </summary>
        bool GetIsEvacuation(string domainId, string facilityExtension);

        void SaveIsEvacuation(bool isEvacuation, string domainId, string facilityExtension);

        IList<NumiEntry> GetNumiEntries(string domainId);

        void SaveNumiEntry(NumiEntry numiEntry, string domainId);

        void DeleteNumiEntry(string schedulerId, string domainId);

        List<WhiteboardReportConfigEntry> GetWhiteboardReportEntries(string domainId);

        JobCalendar GetFacilityWhiteboardReportScheduler(string domainId, II facilityId);

        /// <summary>
        /// Takes both the new and the old scheduler id for the facility in one call.
        /// </summary>
        void SaveFacilityWhiteboardReportScheduler(string domainId, string newSchedulerId, string oldSchedulerId, II facilityId);

        void SaveWhiteboardReportEntry(WhiteboardReportConfigEntry whiteboardReportEntry, string domainId);

        void DeleteWhiteboardReportEntry(string schedulerId, string domainId);

        /// <summary>
        /// Returns four configuration values for the home page through out parameters in one call.
        /// </summary>
        void GetConfigurationsForHomePage(II facilityId, out bool isEvacuation, out string marqueeText, out FacilitySettings facilitySettings, out List<Module> flags);
    }
}
