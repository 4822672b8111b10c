using System;
using System.Configuration;
using MinoTia.HL7.ITS;
using TORSATRA.DataContracts;
using TORSATRA.ServicesWrapper.BMService;
using TORSATRA.Utils;

namespace TORSATRA.VistaWorker2.Writer.Implementation
{
    /// <summary>What the import does besides writing entries: bed cleaning requests and mails.</summary>
    public class WriterUtils
    {
        private static readonly TorsatraLogger Logger = new TorsatraLogger("VistaIntegration Writer:");

        /// <summary>Asks the bed manager to clean a bed, from the given (UTC) time.</summary>
        public void GenerateBedCleanRequest(string ien, II bedId, II wardId, II vistaSiteId, TimeZoneInfo timeZone,
            DateTime requestedDate, DateTime lastEditedDate, string reason)
        {
            TORSATRAFactory.BedManagerOperationsClientWindows.UpdateBedCleaningOperation(new BedCleaningOperation
            {
                BedId = bedId,
                WardId = wardId,
                VistaSiteId = vistaSiteId,
                RequestedDate = requestedDate
            });
            Logger.LogFormat(TorsatraLogger.Level.INFO, "{0} cleaning request for bed {1} (movement {2})", reason, bedId.extension, ien);
        }

        /// <summary>
        /// Mails an event of the import to the VistA integration's notification address
        /// (VistaIntegrationNotificationEmailFrom/To); without one it is only logged.
        /// </summary>
        public void SendMailNotification(BedSwitch bedSwitch, II vistaSiteId, TimeZoneInfo timeZone, string eventType)
        {
            string from = ConfigurationManager.AppSettings["VistaIntegrationNotificationEmailFrom"];
            string to = ConfigurationManager.AppSettings["VistaIntegrationNotificationEmailTo"];
            string body = string.Format("{0}: the patient {1} moved to bed {2} of ward {3} (VistA movement {4}) at {5}.", eventType,
                bedSwitch.PatientId.extension, bedSwitch.BedId.extension, bedSwitch.WardId.extension, bedSwitch.Ien,
                TimeZoneInfo.ConvertTimeFromUtc(bedSwitch.EnteredDate, timeZone));
            if (string.IsNullOrEmpty(from) || string.IsNullOrEmpty(to))
            {
                Logger.LogInformation(body);
                return;
            }
            SendMail.Execute(from, to, eventType + " at site " + vistaSiteId.extension, body, ConfigurationManager.AppSettings["SmtpHost"], 25, null);
        }
    }
}
