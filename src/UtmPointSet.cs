using System.Collections.Generic;
using System.Linq;

namespace UtmConvert
{
    /// <summary>
    /// Represents a set of UTM Points to a file
    /// </summary>
    public class UtmPointSet
    {

       
        #region Fields

        /// <summary>
        /// Points returns this live list; XmlParser fills the set through it.
        /// </summary>
        private List<UtmPoint> _points;

        /// <summary>
        /// Returns the list of points contained in this UtmPointSet
        /// </summary>
        public List<UtmPoint> Points
        {
            get { return _points; }
        }

        #endregion

        #region Private Members

        private string _locationName = "";
        /// <summary>
        /// The default datum matches the string XmlParser assigns for GPX routes.
        /// </summary>
        private string _datum = "NAD83/WGS84";

        #endregion

        #region Public Members

        /// <summary>
        /// The name to indicate the location where this point set is from
        /// </summary>
        public string LocationName { get { return _locationName; } set { _locationName = value; } }

        /// <summary>
        /// The datum for all points in this UtmPointSet
        /// </summary>
        public string Datum { get { return _datum; } set { _datum = value; } }

        #endregion

        #region Constructors

        /// <summary>
        /// Constructs a UtmPointSet and intializes the list of points to prevent null exceptions
        /// </summary>
        public UtmPointSet()
        {
            _points = new List<UtmPoint>();
        }

        /// <summary>
        /// Constructs a UtmPointSet with the provided list of points, location name and datum
        /// </summary>
        /// <param name="points">The points</param>
        /// <param name="locationName">The location name</param>
        /// <param name="datum">The datum</param>
        public UtmPointSet(string locationName, List<UtmPoint> points, string datum)
        {
            _locationName = locationName;
            // Copies the list, so later changes to the caller's list are not seen. A null list
            // throws ArgumentNullException.
            _points = new List<UtmPoint>(points);
            _datum = datum;
        }

        #endregion

    } //end of file
}
