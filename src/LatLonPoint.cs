namespace UtmConvert
{
    /// <summary>
    /// Represents a "Handheld" style of datapoint, where one would collect both where they collected a data point as well as what type of object the data point references
    /// </summary>
    public class LatLonPoint
    {

        /// <summary>
        /// The latitude portion of this handheld point
        /// </summary>
        public double Lat
        {
            get { return _lat; }
            set { _lat = value; }
        }
        /// <summary>
        /// The NS direction where this point was recorded
        /// </summary>
        public string Ns
        {
            get { return _ns; }
            set { _ns = value; }
        }
        /// <summary>
        /// The longitude portion of this handheld point
        /// </summary>
        public double Lon
        {
            get { return _lon; }
            set { _lon = value; }
        }
        /// <summary>
        /// The EW direction where this point was recorded
        /// </summary>
        public string Ew
        {
            get { return _ew; }
            set { _ew = value; }
        }
        /// <summary>
        /// The format the lat/Lon are displayed for this LatLonPoint, and vice-versa
        /// </summary>
        public string Format
        {
            get { return _format; }
            set { _format = value; }
        }
        /// <summary>
        /// A note attached to the LatLonPoint such as "offensive tree", "cone", etc...
        /// </summary>
        public string Note
        {
            get { return _note; }
            set { _note = value; }
        }
        /// <summary>
        /// An identifying handle such as the name of the LatLonPoint
        /// </summary>
        public string Handle
        {
            get { return _handle; }
            set { _handle = value; }
        }


        /// <summary>
        /// The default constructor keeps these sample values, so a point made with it is not blank.
        /// Here the longitude keeps its sign as well as the "W" letter, whereas parseGPX stores
        /// magnitudes.
        /// </summary>
        private double _lat = 44.045555;
        private string _ns = "N";
        private double _lon = -123.1017;
        private string _ew = "W";
        private string _format = "ddd_dd";
        private string _note = "cone";
        private string _handle = "";

        /// <summary>
        /// Basic Default Constructor
        /// </summary>
        public LatLonPoint()
        {

        }
        /// <summary>
        /// Constructs a handheld point with the coordinates in the given format
        /// </summary>
        /// <param name="lat">The latitude</param>
        /// <param name="ns">The N/S direction</param>
        /// <param name="lon">The longitude</param>
        /// <param name="ew">The E/W direction</param>
        /// <param name="format">The format designation, ddd_dd, ddd_mm_mm and ddd_mm_ss_ss</param>
        /// <param name="note">An identifying note such as a cone</param>
        /// <param name="handle">An identifying note such as the location name or a user defined reference</param>
        public LatLonPoint(double lat, string ns, double lon, string ew, string format, string note, string handle)
        {
            // Values are stored as given; direction letters and the format name are not checked.
            _lat = lat;
            _ns = ns;
            _lon = lon;
            _ew = ew;
            _format = format;
            _note = note;
            _handle = handle;
        }
        
    }
}
