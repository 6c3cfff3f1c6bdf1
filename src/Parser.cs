using System.IO;

namespace UtmConvert
{
    /// <summary>
    /// Holds the text of the file to parse
    /// </summary>
    public class Parser
    {
        protected string _fileString = "";

        /// <summary>
        /// Reads the whole text of the given file for parsing
        /// </summary>
        /// <param name="path">The path of the file</param>
        public void readFile(string path)
        {
            _fileString = File.ReadAllText(path);
        }
    }
}
