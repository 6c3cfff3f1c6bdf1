namespace UtmConvert
{
    /// <summary>
    /// A named datum and the figures of its ellipsoid
    /// </summary>
    public class Datum
    {
        private string _name;
        private double _equatorialRadius;
        private double _inverseFlattening;

        /// <summary>
        /// The name the datum is looked up by, such as "NAD83/WGS84"
        /// </summary>
        public string Name
        {
            get { return _name; }
        }
        /// <summary>
        /// The semi-major axis of the ellipsoid, in metres
        /// </summary>
        public double EquatorialRadius
        {
            get { return _equatorialRadius; }
        }
        /// <summary>
        /// One over the flattening of the ellipsoid
        /// </summary>
        public double InverseFlattening
        {
            get { return _inverseFlattening; }
        }

        public Datum(string name, double equatorialRadius, double inverseFlattening)
        {
            _name = name;
            _equatorialRadius = equatorialRadius;
            _inverseFlattening = inverseFlattening;
        }
    }
}
