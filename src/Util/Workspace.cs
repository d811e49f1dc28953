/*
 * Keeps a workspace's sessions and file name, and saves and loads them with XmlSerializer under a
 * WorkspaceFile root. Changes are tracked in two places: m_dirty for sessions added or removed,
 * and each session's Dirty for its fields. IsDirty combines them, and both Save and Reload clear
 * them. A workspace with no file name counts as new and is shown as "Untitled".
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Serialization;

namespace Util
{
    /// <summary>
    /// The sessions of a workspace, kept as XML in a .ws file.
    /// </summary>
    public class Workspace
    {
        /// <summary>
        /// The wrapper gives the XML a Workspace root holding the Sessions list.
        /// </summary>
        [XmlRoot("Workspace")]
        public class WorkspaceFile
        {
            public List<Session> Sessions = new List<Session>();
        }

        private List<Session> m_sessions = new List<Session>();
        private bool m_dirty = false;

        public string Filename { get; set; }

        public Workspace()
        {
            Filename = "";
        }

        /// <summary>
        /// Opens a saved .ws file.
        /// </summary>
        public static Workspace Open(string fileName)
        {
            Workspace ws = new Workspace();
            ws.Filename = fileName;
            // Reload runs at once: a missing file gives an empty workspace, and malformed XML
            // throws out of Open.
            ws.Reload();
            return ws;
        }

        public string Name
        {
            // C:\data\spring.ws gives spring.
            get { return IsNew() ? "Untitled" : Path.GetFileNameWithoutExtension(Filename); }
        }

        public IEnumerable<Session> Sessions
        {
            get { return m_sessions; }
        }

        public bool IsNew()
        {
            return string.IsNullOrEmpty(Filename);
        }

        public bool IsDirty()
        {
            return m_dirty || m_sessions.Any(s => s.Dirty);
        }

        public Session AddSession(string path)
        {
            // Added even when a session with the same path exists; FindSession then returns the
            // earliest of them.
            Session s = new Session(path);
            m_sessions.Add(s);
            m_dirty = true;
            return s;
        }

        public Session FindSession(string path)
        {
            // Uses an ordinal, case-sensitive path comparison, and returns null when no session
            // matches.
            return m_sessions.FirstOrDefault(s => s.SessionPath == path);
        }

        public void RemoveSession(Session s)
        {
            // Remove returns false for a session not in the list, which leaves the dirty flag
            // unchanged.
            if (m_sessions.Remove(s))
            {
                m_dirty = true;
            }
        }

        private void ClearDirty()
        {
            m_dirty = false;
            m_sessions.ForEach(s => s.Dirty = false);
        }

        public bool Save()
        {
            try
            {
                WorkspaceFile file = new WorkspaceFile();
                // The same Session objects are serialized, not copies.
                file.Sessions.AddRange(m_sessions);
                // A new workspace has an empty Filename, so StreamWriter throws, and Save returns
                // false.
                using (StreamWriter sw = new StreamWriter(Filename))
                {
                    new XmlSerializer(typeof(WorkspaceFile)).Serialize(sw, file);
                }
                // Reached only after writing succeeds, so a failed save keeps every dirty flag.
                ClearDirty();
                return true;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Reads Filename again, dropping unsaved changes; a new workspace becomes empty.
        /// </summary>
        public void Reload()
        {
            m_sessions = new List<Session>();
            // A new workspace or a missing file leaves an empty list.
            if (!IsNew() && File.Exists(Filename))
            {
                using (StreamReader sr = new StreamReader(Filename))
                {
                    // The deserializer fills each Session through its setters, which raise Dirty.
                    // ClearDirty below resets that, so a freshly read workspace is clean.
                    m_sessions = ((WorkspaceFile)new XmlSerializer(typeof(WorkspaceFile)).Deserialize(sr)).Sessions;
                }
            }
            ClearDirty();
        }
    }
}
