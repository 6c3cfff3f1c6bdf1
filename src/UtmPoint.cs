namespace UtmConvert
{
    /// <summary>
    /// A UTM point: its easting (X) and northing (Y), with its zone, note and handle
    /// </summary>
    public class UtmPoint : Point
    {
        private string _zone = "";
        private string _note = "";
        private string _handle = "";

        /// <summary>
        /// The UTM zone, such as "10T"
        /// </summary>
        public string Zone
        {
            get { return _zone; }
        }
        /// <summary>
        /// A note attached to the point such as "cone"
        /// </summary>
        public string Note
        {
            get { return _note; }
        }
        /// <summary>
        /// An identifying handle such as the name of the point
        /// </summary>
        public string Handle
        {
            get { return _handle; }
        }

        /// <summary>
        /// Constructs a UTM point from the coordinates of the given point
        /// </summary>
        /// <param name="point">The easting and northing</param>
        /// <param name="zone">The UTM zone</param>
        /// <param name="note">An identifying note such as a cone</param>
        /// <param name="handle">An identifying handle</param>
        public UtmPoint(Point point, string zone, string note, string handle)
            : base(point.X, point.Y)
        {
            _zone = zone;
            _note = note;
            _handle = handle;
        }
    }
}
