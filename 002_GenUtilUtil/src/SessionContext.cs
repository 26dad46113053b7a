using System;

namespace GenUtil.Util
{
    /// <summary>
    /// The signed-in user's state, kept in the HTTP session (UtilSettings.SessionContext).
    /// </summary>
    [Serializable]
    public partial class SessionContext
    {
        public string UserId { get; set; }

        /// <summary>
        /// True for ministry staff, false for carriers signing in from outside.
        /// </summary>
        public bool IsInternal { get; set; }

        /// <summary>
        /// True when the page runs inside the Phoenix desktop client, which opens pop-ups itself.
        /// </summary>
        public bool IsFromPhoenixClient { get; set; }

        public string getUserId()
        {
            return UserId;
        }
    }
}
