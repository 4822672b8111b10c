/*
 * Supplies a fixed relative page path and English message texts through read-only static
 * properties. Each getter returns a literal, so every read gives the same string. One message is a
 * format string with two placeholders.
 */
namespace TORSATRA.Utils.Properties
{
    /// <summary>The messages that the facade shows or formats.</summary>
    internal static class Resources
    {
        /// <summary>
        /// Relative path with no leading slash; it needs a base address before it forms a full
        /// link.
        /// </summary>
        internal static string ADMIN_FACILITY_EDIT_RELATIVE_PATH
        {
            get { return "Admin/FacilityEdit.aspx"; }
        }

        /// <summary>{0} is the facility name, {1} the link to its settings page.</summary>
        internal static string ERR_CONFIGURATION_FACILITY_TIMEZONE_NOT_EXISTS
        {
            // For example, string.Format with "North" and "Admin/FacilityEdit.aspx" gives "The
            // time zone of facility North is not configured. Set it at Admin/FacilityEdit.aspx."
            get { return "The time zone of facility {0} is not configured. Set it at {1}."; }
        }

        internal static string TORSATRA_TRANSFER_NOT_EXISTS
        {
            get { return "The transfer does not exist."; }
        }

        internal static string TORSATRA_ADMISSION_NOT_EXISTS
        {
            get { return "The admission does not exist."; }
        }

        /// <summary>
        /// The only conflict message here; the others report an item that does not exist.
        /// </summary>
        internal static string CONFIGURATION_EMS_NOTIFICATION_EXISTS
        {
            get { return "An EMS notification already exists for this location."; }
        }

        internal static string CONFIGURATION_EMS_NOTIFICATION_NOT_EXISTS
        {
            get { return "The EMS notification does not exist."; }
        }

        internal static string CONFIGURATION_EVENT_NOTIFICATION_NOT_EXISTS
        {
            get { return "The event notification does not exist."; }
        }

        internal static string BED_BOARD_MODULE_NOT_EXISTS
        {
            get { return "The bed board module does not exist."; }
        }
    }
}
