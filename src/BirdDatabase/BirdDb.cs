using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace BirdDatabase
{
    public class BirdInfo
    {
        public string Code { get; set; }
        public string Name { get; set; }

        public string DisplayName()
        {
            return Code + " - " + Name;
        }
    }

    /// <summary>
    /// The species list: a CSV file of code and name, one species a line.
    /// </summary>
    public class BirdDb
    {
        private List<BirdInfo> m_birds = new List<BirdInfo>();

        /// <summary>
        /// A relative file name is looked for beside the program.
        /// </summary>
        public BirdDb(string csvFile)
        {
            string path = Path.Combine(Path.GetDirectoryName(typeof(BirdDb).Assembly.Location), csvFile);
            foreach (string line in File.ReadAllLines(path))
            {
                string[] parts = line.Split(new char[] { ',' }, 2);
                // A line without both a code and a name is skipped.
                if (parts.Length == 2 && parts[0].Trim().Length > 0 && parts[1].Trim().Length > 0)
                {
                    m_birds.Add(new BirdInfo { Code = parts[0].Trim(), Name = parts[1].Trim() });
                }
            }
        }

        public IEnumerable<BirdInfo> Birds
        {
            get { return m_birds; }
        }

        public BirdInfo FindBird(string code)
        {
            return m_birds.FirstOrDefault(b => b.Code == code);
        }
    }
}
