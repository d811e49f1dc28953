/*
 * Lists the session modes and gives each one a display name.
 */
namespace Util
{
    public enum SessionMode
    {
        eNormalMode = 0,
        eDayMode,
        eNightMode,
        eModeRecorder
    }

    /// <summary>
    /// Display name of a session mode.
    /// </summary>
    public class SessionModeMap
    {
        /// <summary>
        /// Indexed by the enum's number, so this order must match SessionMode. A value outside 0 to
        /// 3 makes ToString throw.
        /// </summary>
        private static readonly string[] Names = { "Normal", "Day", "Night", "Recorder" };
        private readonly SessionMode m_mode;

        public SessionModeMap(SessionMode mode)
        {
            m_mode = mode;
        }

        public SessionMode Mode
        {
            get { return m_mode; }
        }

        public override string ToString()
        {
            // eNightMode, which is 2, gives "Night".
            return Names[(int)m_mode];
        }
    }
}
