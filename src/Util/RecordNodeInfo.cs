namespace Util
{
    /// <summary>
    /// Tag of a record node in the workspace tree.
    /// </summary>
    public class RecordNodeInfo
    {
        public string full_path;
        public string name;
    }
}
