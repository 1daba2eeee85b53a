/*
 * Holds the values shared across the wrapper: the native status codes every call is checked
 * against, the device numbers passed to the LsPmgmtContext constructor, and a builder for the
 * query text given to LsPmgmtContext.getInfo. The only value computed at run time is the query
 * string, which is built once when the class is initialized.
 */
namespace com.fenrotia.lspmgmtclean
{
    public class LsPmgmtConstants
    {
		/// <summary>
		/// A fixed multi-line banner string ending in two newlines.
		/// </summary>
		public const string FENROTIA_PMGMT_COPYRIGHT_STR =
			"    Copyright (C) 2023 NORVEVO\n" +
			"         All Rights Reserved.\n\n";


        /// <summary>
        /// These are the codes returned by the int native calls. Zero means success, and any other
        /// value makes the checking LsPmgmt methods throw an LsPmgmtException carrying that number,
        /// so getStatusCode() can be cast back to this enum.
        /// </summary>
        public enum fenrotia_persistence_status_codes : int
        {
            FENROTIA_PERSISTENCE_SUCCESS = 0,
            FENROTIA_PERSISTENCE_NO_SUCCESS = 510001,
            FENROTIA_PERSISTENCE_RESOURCE_LOCK_FAILURE = 510002,
            FENROTIA_PERSISTENCE_NOT_SUPPORTED = 510003,
            FENROTIA_PERSISTENCE_CALLING_ERROR = 510004,
            FENROTIA_PERSISTENCE_NO_RESOURCES = 510005,
            FENROTIA_PERSISTENCE_INVALID_CONTEXT = 510006,
            FENROTIA_PERSISTENCE_INSUFFICIENT_PERMISIONS = 510007,
            /// <summary>
            /// This name shares 510007 with the line above. Both names compare equal, a switch may
            /// list only one of them, and ToString for that code can yield either name.
            /// </summary>
            FENROTIA_PERSISTENCE_INSUFFICIENT_PERMISSIONS = 510007,
            FENROTIA_PERSISTENCE_CONFIG_FAIL = 510008,
            FENROTIA_PERSISTENCE_FILE_INFO_EXISTS = 510009,
            FENROTIA_PERSISTENCE_FILE_READ_FAIL = 510010,
            FENROTIA_PERSISTENCE_FILE_WRITE_FAIL = 510011,
            FENROTIA_PERSISTENCE_FILE_OPEN_FAIL = 510012,
            FENROTIA_PERSISTENCE_LOCK_ERROR = 510013,
            FENROTIA_PERSISTENCE_FILE_NOT_FOUND = 510014,
            FENROTIA_PERSISTENCE_INTERNAL_ERROR = 510015,
            FENROTIA_PERSISTENCE_LIBRARY_NOT_INITIALIZED = 510016,
            FENROTIA_PERSISTENCE_INVALID_ATTR_KEY = 510017,
            FENROTIA_PERSISTENCE_VENDOR_ID_ERROR = 510018,
            FENROTIA_PERSISTENCE_DEVICE_NOT_SUPPORTED = 510019,
            FENROTIA_PERSISTENCE_FILE_TAMPERED = 510020,
            FENROTIA_PERSISTENCE_UNABLE_TO_WRITE = 510021,
            FENROTIA_PERSISTENCE_FILE_ACCESS_ERROR = 510022,
            FENROTIA_PERSISTENCE_NOT_RECOVERABLE = 510023,
            FENROTIA_PERSISTENCE_WRONG_FILE = 510024,
            FENROTIA_PERSISTENCE_BAD_RECORD_SIZE = 510025,
            FENROTIA_PERSISTENCE_REPAIR_NOT_PERFORMED = 510026,
            FENROTIA_PERSISTENCE_REPAIR_FAIL = 510027,
            FENROTIA_PERSISTENCE_REPAIR_COMPLETE_LOSS = 510028,
            FENROTIA_PERSISTENCE_REPAIR_WITH_LOSS = 510029,
            FENROTIA_PERSISTENCE_MISMATCH_FILES = 510030,
            FENROTIA_PERSISTENCE_REPAIR_ATTEMPTED = 510031,
            FENROTIA_PERSISTENCE_PATH_ACCESS_ERROR = 510032,
            FENROTIA_PERSISTENCE_DB_NOT_INITILIZED = 510033,
            /// <summary>
            /// Same duplication as 510007: this name and the one above both stand for 510033.
            /// </summary>
            FENROTIA_PERSISTENCE_DB_NOT_INITIALIZED = 510033,
            FENROTIA_PERSISTENCE_DB_NOT_SECURED = 510034,
            FENROTIA_PERSISTENCE_RECORD_NOT_FOUND = 510035,
            FENROTIA_PERSISTENCE_INTERNAL_PARAMETER_ERROR = 510036,
            FENROTIA_PERSISTENCE_ALREADY_SECURED = 510037,
            FENROTIA_PERSISTENCE_AUTH_DATA_ERROR = 510038,
            FENROTIA_PERSISTENCE_MAX_LIMIT_REACHED_ERROR = 510039,
            FENROTIA_PERSISTENCE_MAX_RESOURCE_LIMIT_ERROR = 510040,
            FENROTIA_PERSISTENCE_FILE_HANDLE_ERROR = 510041,
            FENROTIA_PERSISTENCE_PATH_TOO_LONG = 510042,
            FENROTIA_PERSISTENCE_SECTION_ACCESS_ERROR = 510043,
            FENROTIA_PERSISTENCE_INVALID_SECTION = 510044,
            FENROTIA_PERSISTENCE_INVALID_SECTION_VERSION = 510045,
            FENROTIA_PERSISTENCE_DATA_INCONSISTENT = 510046,
            FENROTIA_PERSISTENCE_DB_DOES_NOT_EXIST = 510047,
            FENROTIA_PERSISTENCE_NO_COMMUTER_FEATURE_VERSION_IN_USE = 510048,
            FENROTIA_PERSISTENCE_NO_RECORDS_FOUND = 510049
        }

        /// <summary>
        /// These are plain int constants rather than an enum, so they fit LsPmgmtContext's int
        /// device parameter directly, e.g. new
        /// LsPmgmtContext(fenrotia_persistence_device.FENROTIA_PERSISTENCE_STANDALONE_DEVICE).
        /// </summary>
        public static class fenrotia_persistence_device
        {
            public const int FENROTIA_PERSISTENCE_NO_DEVICE = 0;
            public const int FENROTIA_PERSISTENCE_STANDALONE_DEVICE = 1;
            public const int FENROTIA_PERSISTENCE_NETWORK_DEVICE = 2;
            public const int FENROTIA_PERSISTENCE_STANDALONE_CUSTOM_DEVICE = 3;
            public const int FENROTIA_PERSISTENCE_NETWORK_CUSTOM_DEVICE = 4;
        }

        /// <summary>
        /// Builds a self-closing persistenceQuery element. For v = "1.0" it yields
        /// &lt;persistenceQuery query="lastErrorInfo" version="1.0"/&gt;, the same text held by
        /// FENROTIA_PRS_QUERY_ERR_INFO_LATEST and usable as getInfo's query argument.
        /// </summary>
        public static string FENROTIA_PRS_QUERY_ERR_INFO_VERSION(string v) =>
            "<persistenceQuery query=\"lastErrorInfo\" version=\"" + v + "\"/>";

        //Always use the latest version
        public static string FENROTIA_PRS_QUERY_ERR_INFO_LATEST = FENROTIA_PRS_QUERY_ERR_INFO_VERSION("1.0");

    }
}
