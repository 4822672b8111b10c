/*
 * Pulls level-of-care records from an inpatient SOAP service for a fixed list of VistA sites and
 * saves each record that maps to a known patient. DoRun reads an authentication key and a batch
 * size from appSettings and looks up each site's wards. It then calls the service once per batch
 * of comma-joined site numbers. Each returned item is translated, its patient is found by SSN, its
 * dates are converted to the site's time zone when one is set, and it is saved through the bed
 * manager client.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Data;
using TORSATRA.Schedulers;
using TORSATRA.Utils;
using TORSATRA.Facade.Data;
using TORSATRA.ServicesWrapper.Proxy;
using TORSATRA.ServicesWrapper.BMService;
using TORSATRA.ServicesWrapper.EIS;
using TORSATRA.DataContracts;
using TORSATRA.Facade;
using MinoTia.HL7.ITS;
using System.Configuration;

namespace TORSATRA.Numi
{
    public class NumiCommand : BaseCommand
    {
        private static TorsatraLogger logger = new TorsatraLogger("Numi:"); 

        /// <summary>
        /// These are the sites this command polls; DoRun uses them to build the batches and to map
        /// each returned SiteCode back to a site Id.
        /// </summary>
        public IList<VistaSite> vistASites;

        public NumiCommand(IList<VistaSite> vistASites)
        {
            this.vistASites = vistASites;
        }

        protected override void DoRun(Scheduler scheduler)
        {
            string authenticationId = ConfigurationManager.AppSettings["NumiSvcAuthenticationKey"];

            if (String.IsNullOrEmpty(authenticationId))
            {
                logger.LogError("NumiSvcAuthenticationKey not found in appSettings section of the config file!");
                return;
            }

            StringBuilder sb = new StringBuilder();
            Dictionary<string, List<II>> sitesWards = new Dictionary<string, List<II>>();

            ExchangeAuthentication authentication = new ExchangeAuthentication();
            // A key that is not a valid Guid throws here, outside the try, so the exception leaves
            // DoRun.
            authentication.AuthenticationID = new Guid(authenticationId);

            int maxSitesAtOneTime = 0;

            try
            {
                // A missing or non-numeric setting falls back to 5. A zero or negative value never
                // equals counter after its increment, so every site goes into the single call
                // after the loop.
                maxSitesAtOneTime = Int32.Parse(ConfigurationManager.AppSettings["NumiMaxNumberOfSitesPerCall"]);
            }
            catch { maxSitesAtOneTime = 5; }
            
            try
            {
                int counter = 0;
                Dictionary<string, ExchangeItem> records = new Dictionary<string, ExchangeItem>();
                foreach (VistaSite site in vistASites)
                {
                    // This is keyed by site number, so a repeated number throws and the catch ends
                    // the run. Every site gets an entry, even one with an empty ward list.
                    sitesWards.Add(site.Number, EISFactory.InstanceWindows.GetWardsByVistaSiteId(site.Id).Select(w => w.Id).ToList());

                    sb.Append(site.Number);
                    sb.Append(",");
                    counter++;
                    // Example: seven sites with a batch size of 5 give one call here for the first
                    // five numbers and one call after the loop for the other two.
                    if (counter == maxSitesAtOneTime)
                    {
                        if (sb.Length > 0)
                        {
                            sb = sb.Remove(sb.Length - 1, 1);     // remove the last ','
                            // The comma-joined numbers become the record key that the warnings
                            // below report.
                            records.Add(sb.ToString(), TORSATRAFactory.InpatientSoapClientWindows.GetLevelOfCareBySite(authentication, sb.ToString()));
                        }
                        counter = 0;
                        sb.Clear();
                    }
                }
                // This sends the last partial batch left over when the site count is not a
                // multiple of the batch size.
                if (counter > 0 && sb.Length > 0)
                {
                    sb = sb.Remove(sb.Length - 1, 1);     // remove the last ','
                    records.Add(sb.ToString(), TORSATRAFactory.InpatientSoapClientWindows.GetLevelOfCareBySite(authentication, sb.ToString()));
                }

                foreach (KeyValuePair<string, ExchangeItem> pair in records)
                {
                    if (pair.Value == null)
                    {
                        logger.LogFormat(TorsatraLogger.Level.WARN, "Numi scheduler - sites: {0}  An unkown error has occurred.", pair.Key);
                        continue;
                    }

                    if (pair.Value.LevelOfCareArray == null || pair.Value.LevelOfCareArray.Length == 0)
                    {
                        if (!String.IsNullOrEmpty(pair.Value.Message))
                            logger.LogFormat(TorsatraLogger.Level.WARN, "Numi scheduler - sites: {0} Message: {1}", pair.Key, pair.Value.Message);
                        else
                            logger.LogFormat(TorsatraLogger.Level.WARN, "Numi scheduler - sites: {0} No items returned.", pair.Key);

                        continue;
                    }

                    foreach (ExchangeLevelOfCare levelOfCare in pair.Value.LevelOfCareArray)
                    {
                        // Translate returns null when the item's site code is not one of this
                        // command's sites, so the item is skipped.
                        LevelOfCareData levelOfCareData = Translate(levelOfCare, sitesWards.ContainsKey(levelOfCare.SiteCode) ? sitesWards[levelOfCare.SiteCode] : null);
                        if (levelOfCareData != null)
                        {
                            // When no patient matched the SSN, nothing is saved for this item.
                            if (levelOfCareData.PatientId != null)
                            {
                                II iiVistaSite = vistASites.Any(s => s.Number == levelOfCare.SiteCode) ?
                                vistASites.First(s => s.Number == levelOfCare.SiteCode).Id : null;

                                if (iiVistaSite != null)
                                {
                                    VistASettings vistaSettings = FacadeManager.ConfigurationInterface.GetVistASettings(iiVistaSite);
                                    if (vistaSettings != null && vistaSettings.SiteTimeZone != null)
                                    {
                                        // A display name that is not a system time zone id throws
                                        // here, and the catch then stops every remaining save.
                                        TimeZoneInfo tzi = TimeZoneInfo.FindSystemTimeZoneById(vistaSettings.SiteTimeZone.displayName);

                                        TimeZoneUtil.ConvertObjectDates(levelOfCareData, false, tzi);
                                    }
                                }
                                // The record is still saved when the site has no time zone
                                // setting, with its dates left unconverted.
                                TORSATRAFactory.BedManagerOperationsClientWindows.SaveLevelOfCare(levelOfCareData);
                            }
                        }
                    }
                }
            }
            catch (Exception e)
            {
                Tracer.TraceException(e);
            }
        }

        private static LevelOfCareData Translate(ExchangeLevelOfCare obj, List<II> wards)
        {
            if (wards == null)
                return null;

            LevelOfCareData data = new LevelOfCareData();
            data.AssignmentDate = obj.AssignmentDate;
            data.LevelOfCare = obj.LevelOfCare != null ? obj.LevelOfCare.Value.ToString() : null;
            // GetSsn rewrites the value into dashed form before the lookup.
            Patient patient = EISFactory.InstanceWindows.GetPatientBySsn(new II("SSN", GetSsn(obj.PatientSsn)), null);
            data.PatientId = patient != null ? patient.Id : null;
            data.WardsId = wards;
            return data;
        }

        private static string GetSsn(string value)
        {
            if (String.IsNullOrEmpty(value))
                return null;
            // Example: 123456789 becomes 123-456789 after the first insert and 123-45-6789 after
            // the second. Values with a dash or shorter than nine characters pass through
            // unchanged.
            if (value.Contains('-') || value.Length < 9)
                return value;
            return value.Insert(3, "-").Insert(6, "-");
        }

    }
}
