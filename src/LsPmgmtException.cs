using System;

namespace com.fenrotia.lspmgmtclean
{
    /// <summary>
    /// Keeps the native status code so callers can compare it with
    /// fenrotia_persistence_status_codes.
    /// </summary>
    public class LsPmgmtException : Exception
    {
        private int statusCode;

        public LsPmgmtException(int statusCode, string errorMessage) : base(errorMessage)
        {
            this.statusCode = statusCode;
        }
        /// <summary>
        /// The parameterless form uses status 0, the success value.
        /// </summary>
        public LsPmgmtException() : this(0, "") { }

        public int getStatusCode()
        {
            return statusCode;
        }

        public string getMessage()
        {
            return Message;
        }
    }

}
