/*
 * Exercises the configuration side of the facade for one domain, one facility and one VistA site:
 * sites and calendars, notifications, facility and site settings, the marquee and evacuation
 * flags, modules, and scheduling entries. Several steps are undone before the test ends: the
 * calendar and the notifications are deleted and the evacuation flag is reset. The ward prefix,
 * the marquee and the scheduling entries saved here stay. Yes and No codes are taken from the
 * vocabulary service through the Yes helper.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MinoTia.HL7.ITS;
using TORSATRA.Facade;
using TORSATRA.Facade.Data;
using TORSATRA.Facade.Data.Util;
using TORSATRA.Facade.Fault;
using TORSATRA.Utils;
using TORSATRA.VistaIntegration.FacadeContracts;
using Xunit;

namespace TORSATRA.Tests.Facade
{
    /// <summary>
    /// Being in the Services collection makes xUnit run this class one at a time with the other
    /// classes of that collection, never in parallel with them.
    /// </summary>
    [Collection("Services")]
    public class ConfigurationTests
    {
        const string Domain = "TORSATRA";
        static readonly II Springfield = new II("TORSATRA", "d0000000-0000-0000-0000-000000000001");
        static readonly II SpringfieldSite = new II("TORSATRA", "c0000000-0000-0000-0000-000000000001");

        /// <summary>
        /// Returns the stored concept, so saved notifications carry the vocabulary's own coded
        /// value. First throws if the code is missing.
        /// </summary>
        static CD Yes(bool yes)
        {
            return FacadeManager.VocabularyInterface.GetVocabulary(Vocabulary.YesNo).First(c => c.code == (yes ? "Yes" : "No"));
        }

        [Fact]
        public void VistASitesAndCalendarsAreKept()
        {
            var configuration = FacadeManager.ConfigurationInterface;
            // Single fails unless the site appears exactly once among the domain's sites.
            var site = configuration.GetVistaSites(Domain).Single(s => s.Id == SpringfieldSite.extension);
            Assert.Equal("500", site.Number);
            Assert.Equal("America/New_York", site.TimeZone.Id);
            // Patient data for this site is expected to be read through MDWS.
            Assert.Equal(DataRetrievalMethod.MDWS, site.DataRetrievalDetails[VistaDataType.Patient].DataRetrievalMethod);

            // An interval of 1440 minutes is one day.
            var calendar = new JobCalendar { Name = "Nightly", StartTime = new DateTime(2026, 1, 1, 2, 0, 0), IntervalMinutes = 1440 };
            configuration.SaveCalendar(calendar, Domain);
            var saved = configuration.GetDefinedCalendars(Domain).Single(c => c.Id == calendar.Id);
            Assert.Equal(1440, saved.IntervalMinutes);
            // The calendar is deleted so the test leaves none behind, and the next line checks
            // that it is gone.
            configuration.DeleteCalendar(calendar.Id, Domain);
            Assert.DoesNotContain(configuration.GetDefinedCalendars(Domain), c => c.Id == calendar.Id);
        }

        [Fact]
        public void NotificationsAreSavedFoundAndDeleted()
        {
            var configuration = FacadeManager.ConfigurationInterface;
            var ems = new EMSNotification { Location = "3 NORTH", EMSEmail = "ems@torsatra.test", EMSDirty = Yes(true), EMSCleaned = Yes(false),
                BedControllerDirty = Yes(false), BedControllerCleaned = Yes(false), VistaGroupDirty = Yes(false), VistaGroupCleaned = Yes(false) };
            // Saving the same location a second time raises ConfigurationFault, and so does
            // deleting a notification that no longer exists.
            configuration.SaveEMSNotification(ems, Domain, true, Springfield);
            Assert.True(configuration.EMSNotificationExists("3 NORTH", Domain, Springfield));
            Assert.Equal("ems@torsatra.test", configuration.GetEMSNotification("3 NORTH", Domain, Springfield).EMSEmail);
            Assert.Throws<ConfigurationFault>(() => configuration.SaveEMSNotification(ems, Domain, true, Springfield));
            configuration.DeleteEMSNotification(ems, Domain, Springfield);
            Assert.False(configuration.EMSNotificationExists("3 NORTH", Domain, Springfield));
            Assert.Throws<ConfigurationFault>(() => configuration.DeleteEMSNotification(ems, Domain, Springfield));

            var events = new List<EventNotification> { new EventNotification { Name = "Admission", WardGroup = "North", BedControllerEmailAddress = "beds@torsatra.test", BedControllerNotification = Yes(true) } };
            // Event notifications are saved as a list for a ward group and deleted by the group
            // alone.
            configuration.SaveEventNotification(events, Domain, true, Springfield, "North");
            Assert.Equal("beds@torsatra.test", configuration.GetEventNotification("North", Domain, Springfield).Single().BedControllerEmailAddress);
            configuration.DeleteEventNotification(Domain, Springfield, "North");
            Assert.False(configuration.EventNotificationExists("North", Domain, Springfield));
        }

        [Fact]
        public void SettingsOfFacilitiesSitesAndTheDomainAreKept()
        {
            var configuration = FacadeManager.ConfigurationInterface;
            var settings = configuration.GetFacilitySettings(Springfield);
            Assert.Equal("America/New_York", settings.FacilitySiteTimeZone.displayName);
            settings.WardPrefix = "W-";
            // The changed ward prefix is not reset afterwards.
            configuration.SaveFacilitySettings(Springfield, settings);
            Assert.Equal("W-", configuration.GetFacilitySettings(Springfield).WardPrefix);
            Assert.Equal("America/New_York", configuration.GetVistASettings(SpringfieldSite).SiteTimeZone.displayName);

            // The marquee text is kept per domain. The evacuation flag is kept per domain and
            // facility, and it is turned off again below.
            configuration.SaveMarquee("Drill at noon", Domain);
            Assert.Equal("Drill at noon", configuration.GetMarquee(Domain));
            configuration.SaveIsEvacuation(true, Domain, Springfield.extension);
            Assert.True(configuration.GetIsEvacuation(Domain, Springfield.extension));
            configuration.SaveIsEvacuation(false, Domain, Springfield.extension);

            var modules = configuration.GetModules(Domain, Springfield);
            // The ADT home page test looks up the cleaning module by this same BED_CLN code.
            Assert.Contains(modules, m => m.Code == "BED_CLN");
        }

        [Fact]
        public void NumiAndWhiteboardEntriesAreKept()
        {
            var configuration = FacadeManager.ConfigurationInterface;
            // Takes the first calendar of the domain, so at least one must exist. The entries
            // saved here are not removed.
            var calendar = configuration.GetDefinedCalendars(Domain).First();
            var site = FacadeManager.EntityInterface.GetVistaSite(SpringfieldSite);
            configuration.SaveNumiEntry(new NumiEntry { Calendar = calendar, Sites = new List<VistaSite> { site } }, Domain);
            // The saved entry is found by its calendar, and its single site reads back with number
            // 500.
            Assert.Equal("500", configuration.GetNumiEntries(Domain).Single(e => e.Calendar.Id == calendar.Id).Sites.Single().Number);

            var facility = FacadeManager.EntityInterface.GetFacility(Springfield);
            configuration.SaveWhiteboardReportEntry(new WhiteboardReportConfigEntry { Calendar = calendar, Facilities = new List<Facility> { facility } }, Domain);
            Assert.Equal("SPR", configuration.GetWhiteboardReportEntries(Domain).Single(e => e.Calendar.Id == calendar.Id).Facilities.Single().Code);
        }
    }
}
