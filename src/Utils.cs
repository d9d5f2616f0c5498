/*
 * Wraps MessageBox.Show for information and error boxes, each with an OK button only, with or
 * without an owner window, and turns exceptions into their Message text. CachedAuthKey looks up
 * the parent window's cache of registered clients for an address; the windows call it before every
 * request and stop when it returns null, after it has shown the error itself.
 */
using com.efi.eflow.netclient.data;
using System;
using System.Windows.Forms;

namespace eFlowExample
{
    /// <summary>
    /// Message boxes for results and errors.
    /// </summary>
    static class Utils
    {
        /// <summary>
        /// Passing an owner ties the box to that window; the overloads without one show an
        /// ownerless box, as onError in the subscriber window uses.
        /// </summary>
        public static void InfoMessage(IWin32Window owner, string text, string caption)
        {
            MessageBox.Show(owner, text, caption, MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        public static void InfoMessage(string text, string caption)
        {
            MessageBox.Show(text, caption, MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        public static void ErrorMessage(IWin32Window owner, string text, string caption)
        {
            MessageBox.Show(owner, text, caption, MessageBoxButtons.OK, MessageBoxIcon.Error);
        }

        public static void ErrorMessage(string text, string caption)
        {
            MessageBox.Show(text, caption, MessageBoxButtons.OK, MessageBoxIcon.Error);
        }

        public static void ErrorMessage(IWin32Window owner, Exception exception, string caption)
        {
            // Only the exception's Message is shown, with no type or stack trace.
            ErrorMessage(owner, exception.Message, caption);
        }

        public static void ErrorMessage(Exception exception, string caption)
        {
            ErrorMessage(exception.Message, caption);
        }

        /// <summary>
        /// The auth key of the client registered for the address, or null after showing the error
        /// when none is cached.
        /// </summary>
        public static string CachedAuthKey(IWin32Window owner, HomeWindow parent, eFlowAddress address)
        {
            var cachedClient = parent.CachedClients.Get(address);
            if (cachedClient == null)
                ErrorMessage(owner, SharedText.NoClientRegistered, "Error");
            // Null when no client is cached; otherwise whatever key is stored on the cached entry.
            return cachedClient?.AuthKey;
        }
    }
}
