/*
 * Names the playback commands play, pause and stop, plus a none value.
 */
namespace birdcall
{
    public enum PlayCommand
    {
        /// <summary>
        /// Zero, so a default-initialized command reads as none.
        /// </summary>
        eCmdNone,
        eCmdPlay,
        eCmdPause,
        eCmdStop
    }
}
