/*
 * Defines shared string constants under the Commands namespace, and every value except ORDER_BY is
 * the constant's own name wrapped in square brackets. Being const, these values are copied into
 * any assembly that uses them, so a changed value only takes effect there after that code is
 * recompiled.
 */
namespace TORSATRA.VistaIntegration.Cache.Commands
{
    public class Constants
    {
        public const string ROW_COUNT = "[ROW_COUNT]";
        public const string SCHEMA = "[SCHEMA]";
        public const string FROM_IEN = "[FROM_IEN]";

        public const string START_DATE = "[START_DATE]";
        public const string END_DATE = "[END_DATE]";

        public const string PATIENT_IEN = "[PATIENT_IEN]";

        public const string PATIENT_MOVEMENT_PATIENT_IEN = "[PATIENT_MOVEMENT_PATIENT_IEN]";
        public const string PATIENT_MOVEMENT_DATE_TIME = "[PATIENT_MOVEMENT_DATE_TIME]";
        public const string PATIENT_MOVEMENT_TRANSACTION = "[PATIENT_MOVEMENT_TRANSACTION]";

        public const string PATIENT_MOVEMENT_IENS = "[PATIENT_MOVEMENT_IENS]";
        public const string CANCELLED_ORDER_IENS = "[CANCELLED_ORDER_IENS]";

        /// <summary>
        /// Unlike the other members, this value has no square brackets, so it matches the plain
        /// words ORDER BY rather than a bracketed token.
        /// </summary>
        public const string ORDER_BY = "ORDER BY";

        public const string PATIENT_SSNS = "[PATIENT_SSNS]";

        public const string PATIENT_MOVEMENT_ADMISSION_IEN = "[PATIENT_MOVEMENT_ADMISSION_IEN]";
        public const string CURRENT_ADMISSION_IEN = "[CURRENT_ADMISSION_IEN]";

        public const string PATIENT_MOVEMENT_IEN = "[PATIENT_MOVEMENT_IEN]";
    }
}
