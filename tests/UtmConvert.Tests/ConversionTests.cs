/*
 * Exercises the path from text input to UTM and back: single-point calls on XmlParser, the degree
 * checks in ConvertDegRad, and whole files parsed from temporary text. File tests write their
 * input through parserFor, call Parse or parseGPX, then read LatLonPointSetList and
 * UtmPointSetList. Eastings and northings are checked to within a metre and latitudes and
 * longitudes to small fractions of a degree, so a wrong zone, datum or sign fails while rounding
 * in the series does not.
 */
using System;
using System.IO;
using Xunit;

namespace UtmConvert.Tests
{
    public class ConversionTests
    {
        /// <summary>
        /// The file is deleted before the test calls Parse, so the parser must already hold the
        /// text that readFile read.
        /// </summary>
        private static XmlParser parserFor(string text)
        {
            string path = Path.GetTempFileName();
            File.WriteAllText(path, text);
            XmlParser parser = new XmlParser();
            parser.readFile(path);
            File.Delete(path);
            return parser;
        }

        /// <summary>
        /// One point, Eugene, given three ways must land on the same metre; the NAD27 row shows the
        /// datum matters, moving the northing by about 216 m (4876937.6 against 4876721.3) while
        /// the easting changes by 0.2 m.
        /// </summary>
        [Theory]
        [InlineData("44.045555", "123.1017", "ddd_dd", "NAD83/WGS84", 491852.5, 4876937.6)]
        [InlineData("44 2.7333", "123 6.102", "ddd_mm_mm", "NAD83/WGS84", 491852.5, 4876937.6)]
        [InlineData("44 2 43.998", "123 6 6.12", "ddd_mm_ss_ss", "NAD83/WGS84", 491852.5, 4876937.6)]
        [InlineData("44.045555", "123.1017", "ddd_dd", "NAD27", 491852.3, 4876721.3)]
        public void OnePointConvertsInEachFormatAndDatum(string lat, string lon, string format, string datum, double x, double y)
        {
            XmlParser parser = new XmlParser();
            // Both coordinates are given as magnitudes, with the letter giving the sign, so 'W'
            // makes the longitude negative.
            Point utm = parser.convertLatLonToUtm(lat, 'N', lon, 'W', format, datum);
            Assert.Equal(x, utm.X, 1.0);
            Assert.Equal(y, utm.Y, 1.0);
            Assert.Equal("ok", parser.Status);
        }

        /// <summary>
        /// Each row breaks one thing: an unknown format "ddd", a lowercase direction, text that is
        /// not a number, too few parts for ddd_mm_mm, and an unknown datum.
        /// </summary>
        [Theory]
        [InlineData("44.045555", 'N', "ddd", "NAD83/WGS84", "Invalid input, malformed data")]
        [InlineData("44.045555", 'n', "ddd_dd", "NAD83/WGS84", "Direction")]
        [InlineData("44.0x", 'N', "ddd_dd", "NAD83/WGS84", "Not a number")]
        [InlineData("44", 'N', "ddd_mm_mm", "NAD83/WGS84", "Invalid input, malformed data:")]
        [InlineData("44.045555", 'N', "ddd_dd", "WGS72", "Unknown datum")]
        public void OnePointRejectsBadInput(string lat, char ns, string format, string datum, string reason)
        {
            XmlParser parser = new XmlParser();
            Point utm = parser.convertLatLonToUtm(lat, ns, "123.1017", 'W', format, datum);
            // A failed conversion is marked by -1 in both coordinates; the reason is only found in
            // Status.
            Assert.Equal(-1, utm.X);
            Assert.Equal(-1, utm.Y);
            Assert.Contains(reason, parser.Status);
        }

        [Fact]
        public void DegreesAreCheckedAndSignedByDirection()
        {
            // getRadians takes Math.Abs of each part, so "-44" "30" 'S' gives 44 + 30/60 = 44.5,
            // negated once for S to -44.5 rather than flipped twice.
            Assert.Equal(-44.5, ConvertDegRad.getRadians("-44", "30", 'S') * 180 / Math.PI, 9);
            Assert.Equal("ok", ConvertDegRad.Status);
            Assert.Equal(-123.1017, ConvertDegRad.getRadians("123.1017", 'W') * 180 / Math.PI, 9);

            // The limit depends on the letter: 91 passes for E (limit 180) but not for N (limit
            // 90), and 180°1' W is 180.0167, past 180. Minutes or seconds of exactly 60 fail
            // because the check is >= 60.
            ConvertDegRad.getRadians("91", 'N');
            Assert.Contains("90", ConvertDegRad.Status);
            ConvertDegRad.getRadians("91", 'E');
            Assert.Equal("ok", ConvertDegRad.Status);
            ConvertDegRad.getRadians("180", "1", 'W');
            Assert.Contains("180", ConvertDegRad.Status);
            ConvertDegRad.getRadians("44", "60", 'N');
            Assert.NotEqual("ok", ConvertDegRad.Status);
            ConvertDegRad.getRadians("44", "2", "60", 'N');
            Assert.NotEqual("ok", ConvertDegRad.Status);
        }

        [Fact]
        public void LatLonPointSetFileGivesUtmPoints()
        {
            XmlParser parser = parserFor(
                "<lat_lon_point_set name=\"Points\" datum=\"NAD83/WGS84\">" +
                "<ddd_dd lat=\"44.045555\" ns=\"N\" lon=\"123.1017\" ew=\"W\" note=\"cone\" handle=\"p1\"/>" +
                "<ddd_dd lat=\"33.8688\" ns=\"S\" lon=\"151.2093\" ew=\"E\" note=\"tree\" handle=\"p2\"/>" +
                "<ddd_mm_ss_ss lat=\"44 2 43.998\" ns=\"N\" lon=\"123 6 6.12\" ew=\"W\" note=\"cone\" handle=\"p3\"/>" +
                "</lat_lon_point_set>");
            parser.Parse("ddd_dd");

            Assert.Equal("ok", parser.Status);
            UtmPointSet utmSet = Assert.Single(parser.UtmPointSetList);
            Assert.Equal("Points", utmSet.LocationName);
            LatLonPointSet latLon = Assert.Single(parser.LatLonPointSetList);
            Assert.Equal(3, latLon.Points.Count);
            // The third point, in degrees, minutes and seconds, is stored as decimal degrees: 44 +
            // 2/60 + 43.998/3600 = 44.045555 and 123 + 6/60 + 6.12/3600 = 123.1017, kept as a
            // magnitude.
            Assert.Equal(44.045555, latLon.Points[2].Lat, 1e-6);
            Assert.Equal(123.1017, latLon.Points[2].Lon, 1e-6);
            UtmPoint eugene = utmSet.Points[0];
            // Zone 10 is floor((-123.1017 + 180) / 6) + 1, and band T is index floor((44.045555 +
            // 80) / 8) = 15 in the band letters.
            Assert.Equal("10T", eugene.Zone);
            Assert.Equal("cone", eugene.Note);
            Assert.Equal("p1", eugene.Handle);
            UtmPoint sydney = utmSet.Points[1];
            // Zone 56 is floor((151.2093 + 180) / 6) + 1 and band H is index floor((-33.8688 + 80)
            // / 8) = 5; since the latitude is negative, 10,000,000 is added, so the northing is
            // 6250948.3.
            Assert.Equal("56H", sydney.Zone);
            Assert.Equal(334368.6, sydney.X, 1.0);
            Assert.Equal(6250948.3, sydney.Y, 1.0);
            Assert.Equal(491852.5, utmSet.Points[2].X, 1.0);
        }

        /// <summary>
        /// Band H comes before N, so the false northing is taken off again before the latitude is
        /// worked out.
        /// </summary>
        [Fact]
        public void UtmPointSetFileGivesLatLonPoints()
        {
            XmlParser parser = parserFor(
                "<utm_point_set name=\"Points\" datum=\"NAD83/WGS84\">" +
                "<dd_dd x=\"491888\" y=\"4876938\" zone=\"10T\" note=\"cone\" handle=\"p1\"/>" +
                "<dd_dd x=\"334368.6\" y=\"6250948.3\" zone=\"56H\" note=\"tree\" handle=\"p2\"/>" +
                "</utm_point_set>");
            parser.Parse("ddd_dd");

            LatLonPointSet set = Assert.Single(parser.LatLonPointSetList);
            // The easting 491888 lies 35.5 m east of the 491852.5 from the first test; at about 80
            // km per degree of longitude at 44°, that moves the longitude from -123.1017 to
            // -123.101257.
            Assert.Equal(44.045559, set.Points[0].Lat, 1e-5);
            Assert.Equal(-123.101257, set.Points[0].Lon, 1e-5);
            Assert.Equal("W", set.Points[0].Ew);
            Assert.Equal(-33.8688, set.Points[1].Lat, 1e-5);
            Assert.Equal("S", set.Points[1].Ns);
            Assert.Equal(151.2093, set.Points[1].Lon, 1e-5);
        }

        /// <summary>
        /// These NAD27 figures come back to the starting point only when the set's own datum
        /// attribute is used, not the NAD83/WGS84 the converter starts with.
        /// </summary>
        [Fact]
        public void UtmPointSetUsesItsOwnDatum()
        {
            XmlParser parser = parserFor(
                "<utm_point_set name=\"Points\" datum=\"NAD27\">" +
                "<dd_dd x=\"491852.3\" y=\"4876721.3\" zone=\"10T\" note=\"cone\" handle=\"p1\"/>" +
                "</utm_point_set>");
            parser.Parse("ddd_dd");

            LatLonPoint point = Assert.Single(Assert.Single(parser.LatLonPointSetList).Points);
            Assert.Equal(44.045555, point.Lat, 1e-5);
            Assert.Equal(-123.1017, point.Lon, 1e-5);
        }

        /// <summary>
        /// A failed single conversion first leaves a malformed status behind; the following Parse
        /// or parseGPX must report its own result and give exactly one set.
        /// </summary>
        [Fact]
        public void ParseAndParseGpxStartOverAfterAFailure()
        {
            XmlParser parser = parserFor(
                "<utm_point_set name=\"Points\" datum=\"NAD83/WGS84\">" +
                "<dd_dd x=\"491888\" y=\"4876938\" zone=\"10T\" note=\"cone\" handle=\"p1\"/>" +
                "</utm_point_set>");
            parser.convertLatLonToUtm("44.045555", 'N', "123.1017", 'W', "ddd", "NAD83/WGS84");
            parser.Parse("ddd_dd");
            Assert.Equal("ok", parser.Status);
            Assert.Single(Assert.Single(parser.LatLonPointSetList).Points);

            parser = parserFor("<gpx><rte><name>Route</name>" +
                "<rtept lat=\"44.045555\" lon=\"-123.1017\" name=\"p1\" note=\"cone\"/>" +
                "<rtept lat=\"-33.8688\" lon=\"151.2093\" name=\"p2\" note=\"tree\"/></rte></gpx>");
            parser.convertLatLonToUtm("44.045555", 'N', "123.1017", 'W', "ddd", "NAD83/WGS84");
            parser.parseGPX();
            Assert.Equal(2, Assert.Single(parser.UtmPointSetList).Points.Count);
        }

        /// <summary>
        /// GPX gives signed degrees; they become magnitudes with letters, and the route name
        /// becomes the set's LocationName.
        /// </summary>
        [Fact]
        public void GpxRouteTurnsSignsIntoDirections()
        {
            XmlParser parser = parserFor(
                "<gpx><rte><name>Route</name>" +
                "<rtept lat=\"44.045555\" lon=\"-123.1017\" name=\"p1\" note=\"cone\"/>" +
                "<rtept lat=\"-33.8688\" lon=\"151.2093\" name=\"p2\" note=\"tree\"/>" +
                "</rte></gpx>");
            parser.parseGPX();

            LatLonPointSet latLon = Assert.Single(parser.LatLonPointSetList);
            Assert.Equal("W", latLon.Points[0].Ew);
            Assert.Equal(123.1017, latLon.Points[0].Lon);
            Assert.Equal("S", latLon.Points[1].Ns);
            UtmPointSet utm = Assert.Single(parser.UtmPointSetList);
            Assert.Equal("Route", utm.LocationName);
            Assert.Equal(491852.5, utm.Points[0].X, 1.0);
            Assert.Equal("56H", utm.Points[1].Zone);
            Assert.Equal(6250948.3, utm.Points[1].Y, 1.0);
        }

        [Theory]
        [InlineData("not xml")]
        [InlineData("<lat_lon_point_set name=\"Points\" datum=\"NAD83/WGS84\"><ddd_dd lat=\"44\"/></lat_lon_point_set>")]
        public void MalformedFileRaisesErrorEvent(string text)
        {
            XmlParser parser = parserFor(text);
            Exception raised = null;
            // The handler keeps the exception passed to it, so the test can check the error was
            // reported and not only written to Status.
            parser.updateErrorEvent += e => raised = e;
            parser.Parse("ddd_dd");

            Assert.NotNull(raised);
            Assert.StartsWith("Invalid input, malformed data:", parser.Status);
        }
    }
}
