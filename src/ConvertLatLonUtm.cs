using System;

namespace UtmConvert
{
    /// <summary>
    /// Converts between latitude/longitude and UTM (Transverse Mercator) on the ellipsoid of its datum
    /// </summary>
    public class ConvertLatLonUtm
    {
        private const double k0 = 0.9996;                 //scale on the central meridian
        private const double falseEasting = 500000;
        private const double falseNorthing = 10000000;    //south of the equator
        private const string bands = "CDEFGHJKLMNPQRSTUVWX";

        private Datum _datum = Datums.datumList.Find(d => d.Name == "NAD83/WGS84");
        private double _x = 0;
        private double _y = 0;
        private string _zone = "";
        private double _latitude = 0;
        private double _longitude = 0;

        /// <summary>
        /// The datum whose ellipsoid is used; the conversions fail while it is null
        /// </summary>
        public Datum Datum
        {
            get { return _datum; }
            set { _datum = value; }
        }
        /// <summary>
        /// The easting of the last lat/lon to UTM conversion
        /// </summary>
        public double x
        {
            get { return _x; }
        }
        /// <summary>
        /// The northing of the last lat/lon to UTM conversion
        /// </summary>
        public double y
        {
            get { return _y; }
        }
        /// <summary>
        /// The zone number and latitude band of the last lat/lon to UTM conversion, such as "10T"
        /// </summary>
        public string Zone
        {
            get { return _zone; }
        }
        /// <summary>
        /// The latitude in decimal degrees of the last UTM to lat/lon conversion, negative south
        /// </summary>
        public double Latitude
        {
            get { return _latitude; }
        }
        /// <summary>
        /// The longitude in decimal degrees of the last UTM to lat/lon conversion, negative west
        /// </summary>
        public double Longitude
        {
            get { return _longitude; }
        }

        /// <summary>
        /// Converts a latitude and longitude in radians to x, y and Zone
        /// </summary>
        public void convertLatLonToUtm(double lat, double lon)
        {
            double a = radius();
            double e2 = eccentricitySquared();
            double ep2 = e2 / (1 - e2);

            double latDeg = lat * 180 / Math.PI;
            int zoneNumber = Math.Min(60, (int)Math.Floor((lon * 180 / Math.PI + 180) / 6) + 1);
            double lon0 = (zoneNumber * 6 - 183) * Math.PI / 180;

            double n = a / Math.Sqrt(1 - e2 * Math.Sin(lat) * Math.Sin(lat));
            double t = Math.Tan(lat) * Math.Tan(lat);
            double c = ep2 * Math.Cos(lat) * Math.Cos(lat);
            double A = (lon - lon0) * Math.Cos(lat);
            double m = meridianArc(a, e2, lat);

            _x = falseEasting + k0 * n * (A + (1 - t + c) * Math.Pow(A, 3) / 6
                + (5 - 18 * t + t * t + 72 * c - 58 * ep2) * Math.Pow(A, 5) / 120);
            _y = k0 * (m + n * Math.Tan(lat) * (A * A / 2 + (5 - t + 9 * c + 4 * c * c) * Math.Pow(A, 4) / 24
                + (61 - 58 * t + t * t + 600 * c - 330 * ep2) * Math.Pow(A, 6) / 720));
            if (lat < 0) _y += falseNorthing;

            _zone = zoneNumber.ToString() + bands[Math.Min(bands.Length - 1, (int)Math.Floor((latDeg + 80) / 8))];
        }

        /// <summary>
        /// Converts an easting, northing and zone such as "10T" to Latitude and Longitude;
        /// bands before N are south of the equator
        /// </summary>
        public void convertUtmToLatLon(double x, double y, string zone)
        {
            double a = radius();
            double e2 = eccentricitySquared();
            double ep2 = e2 / (1 - e2);

            int zoneNumber = int.Parse(zone.Substring(0, zone.Length - 1));
            if (zone[zone.Length - 1] < 'N') y -= falseNorthing;
            double lon0 = (zoneNumber * 6 - 183) * Math.PI / 180;

            // footpoint latitude from the meridian arc
            double e1 = (1 - Math.Sqrt(1 - e2)) / (1 + Math.Sqrt(1 - e2));
            double mu = y / k0 / (a * (1 - e2 / 4 - 3 * e2 * e2 / 64 - 5 * Math.Pow(e2, 3) / 256));
            double phi1 = mu + (3 * e1 / 2 - 27 * Math.Pow(e1, 3) / 32) * Math.Sin(2 * mu)
                + (21 * e1 * e1 / 16 - 55 * Math.Pow(e1, 4) / 32) * Math.Sin(4 * mu)
                + (151 * Math.Pow(e1, 3) / 96) * Math.Sin(6 * mu)
                + (1097 * Math.Pow(e1, 4) / 512) * Math.Sin(8 * mu);

            double sin1 = Math.Sin(phi1);
            double n1 = a / Math.Sqrt(1 - e2 * sin1 * sin1);
            double r1 = a * (1 - e2) / Math.Pow(1 - e2 * sin1 * sin1, 1.5);
            double t1 = Math.Tan(phi1) * Math.Tan(phi1);
            double c1 = ep2 * Math.Cos(phi1) * Math.Cos(phi1);
            double d = (x - falseEasting) / (n1 * k0);

            double lat = phi1 - (n1 * Math.Tan(phi1) / r1) * (d * d / 2
                - (5 + 3 * t1 + 10 * c1 - 4 * c1 * c1 - 9 * ep2) * Math.Pow(d, 4) / 24
                + (61 + 90 * t1 + 298 * c1 + 45 * t1 * t1 - 252 * ep2 - 3 * c1 * c1) * Math.Pow(d, 6) / 720);
            double lon = lon0 + (d - (1 + 2 * t1 + c1) * Math.Pow(d, 3) / 6
                + (5 - 2 * c1 + 28 * t1 - 3 * c1 * c1 + 8 * ep2 + 24 * t1 * t1) * Math.Pow(d, 5) / 120) / Math.Cos(phi1);

            _latitude = lat * 180 / Math.PI;
            _longitude = lon * 180 / Math.PI;
        }

        private double radius()
        {
            if (_datum == null) throw new Exception("Unknown datum");
            return _datum.EquatorialRadius;
        }

        private double eccentricitySquared()
        {
            double f = 1 / _datum.InverseFlattening;
            return f * (2 - f);
        }

        /// <summary>
        /// The distance along the meridian from the equator to the given latitude
        /// </summary>
        private static double meridianArc(double a, double e2, double lat)
        {
            double e4 = e2 * e2;
            double e6 = e4 * e2;
            return a * ((1 - e2 / 4 - 3 * e4 / 64 - 5 * e6 / 256) * lat
                - (3 * e2 / 8 + 3 * e4 / 32 + 45 * e6 / 1024) * Math.Sin(2 * lat)
                + (15 * e4 / 256 + 45 * e6 / 1024) * Math.Sin(4 * lat)
                - (35 * e6 / 3072) * Math.Sin(6 * lat));
        }
    }
}
