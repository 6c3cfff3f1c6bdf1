namespace UtmConvert
{
    /// <summary>
    /// The conversion service hosted by HttpService and IpcService; it hands each call on to its XmlParser.
    /// </summary>
    public class UtmConvertService : IUtmConvertService
    {
        private XmlParser _parser = new XmlParser();

        public void DoWork()
        {
        }

        public Point convertLatLonToUtm(string lat, char ns, string lon, char ew, string format, string datum)
        {
            return _parser.convertLatLonToUtm(lat, ns, lon, ew, format, datum);
        }

        /// <summary>
        /// The status of the last conversion
        /// </summary>
        public string getStatus()
        {
            return _parser.Status;
        }
    }
}
