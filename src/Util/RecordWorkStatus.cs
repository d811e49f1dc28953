namespace Util
{
    /// <summary>
    /// One status under three sets of names: the workspace tree reads the eRecord names, the
    /// spectrum window sets Started, Locked and Finished, and reports read eDone.
    /// </summary>
    public enum RecordWorkStatus
    {
        eRecordNew = 0,
        eRecordViewed,
        eRecordEdited,
        eRecordFinish,
        Locked,
        Started = eRecordEdited,
        Finished = eRecordFinish,
        eDone = eRecordFinish
    }
}
