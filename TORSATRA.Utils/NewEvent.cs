/*
 * Holds the names of the new-event counters as string constants; each value spells out its own
 * constant's name, so either one can serve as the key.
 */
namespace TORSATRA.Utils
{
    /// <summary>The names of the bed manager's new-event counters.</summary>
    public static class NewEvent
    {
        public const string AdmissionOrderAdded = "AdmissionOrderAdded";
        public const string DischargeOrdersCancelled = "DischargeOrdersCancelled";
        public const string DischargeOrdersAdded = "DischargeOrdersAdded";
        public const string TransferOrderAdded = "TransferOrderAdded";
        public const string Appointment = "Appointment";
        public const string BedCleaningRequest = "BedCleaningRequest";
        public const string BedCleaningComplete = "BedCleaningComplete";
        public const string BedCleaningCancelled = "BedCleaningCancelled";
    }
}
