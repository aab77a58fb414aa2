using System;
namespace Autodesk.C4R.Client
{
    /// <summary>
    /// Holds one session id shared by all clients in the process.
    /// </summary>
    public static class SessionManager
    {
        /// <summary>
        /// Gets the current session key (GUID).
        /// </summary>
        internal static string SessionKey { get; private set; }

        /// <summary>
        /// Initializes the <see cref="SessionManager"/> class.
        /// </summary>
        static SessionManager()
        {
            // Runs once on first use, so a session key always exists before the first request.
            StartNewSession();
        }

        /// <summary>
        /// Creates a new session key for the event.
        /// </summary>
        public static void StartNewSession()
        {
            // Not synchronized; requests that run during a change may carry either the old key or
            // the new one.
            SessionKey = Guid.NewGuid().ToString();
        }
    }
}
