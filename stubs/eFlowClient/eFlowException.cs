// Stand-in for the eFlow client library's exception, which can't be had here.
using System;

namespace com.efi.eflow.netclient.exception
{
    /// <summary>
    /// An error of the client library or an error text that the instance answered.
    /// </summary>
    public class eFlowException : Exception
    {
        private static bool logging;

        public eFlowException(string errorMessage) : base(errorMessage)
        {
            ErrorMessage = errorMessage;
            if (logging)
                Console.Error.WriteLine("eFlow client error: " + errorMessage);
        }

        public string ErrorMessage { get; }

        /// <summary>
        /// Writes each library error to standard error from now on.
        /// </summary>
        public static void enableWinOSAppLogging()
        {
            logging = true;
        }
    }
}
