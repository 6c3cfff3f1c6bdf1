/*
 * Reads the file named by the first argument into an XmlParser, parses it as GPX or in the
 * "ddd_dd" format, then prints every UTM and lat/lon point it produced and the parser's status.
 */
using System;
using UtmConvert;

namespace ConvertFile
{
    /// <summary>
    /// Converts the point sets of the file named on the command line and prints the points
    /// </summary>
    static class Program
    {
        static void Main(string[] args)
        {
            XmlParser parser = new XmlParser();
            // At least one argument is required, since indexing an empty args array throws.
            parser.readFile(args[0]);
            // The suffix match is case-sensitive, so a name ending ".GPX" goes to Parse instead.
            if (args[0].EndsWith(".gpx")) parser.parseGPX();
            else parser.Parse("ddd_dd");

            foreach (UtmPointSet set in parser.UtmPointSetList)
                foreach (UtmPoint p in set.Points)
                    Console.WriteLine("UTM {0} {1:F1} {2:F1} {3} {4}", p.Zone, p.X, p.Y, p.Note, p.Handle);
            foreach (LatLonPointSet set in parser.LatLonPointSetList)
                foreach (LatLonPoint p in set.Points)
                    Console.WriteLine("Lat/lon {0:F6} {1} {2:F6} {3} {4} {5}", p.Lat, p.Ns, p.Lon, p.Ew, p.Note, p.Handle);
            Console.WriteLine("Status: " + parser.Status);
        }
    }
}
