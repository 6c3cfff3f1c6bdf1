/*
 * Lat/lon text from the XML goes through convertLatLonToUtm, which turns it into radians with
 * ConvertDegRad and then into UTM with the shared con converter. Parse reads a lat_lon_point_set
 * or utm_point_set root element, and parseGPX reads the first rte under gpx. The converter resets
 * _status to "ok" on entry and sets a message on failure, and the point loops stop when it is not
 * "ok". Failures caught here are also raised through updateErrorEvent.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml;
using System.ServiceModel;
using System.Net.Security;
using System.ServiceModel.Channels;

namespace UtmConvert
{
    /// <summary>
    /// Reads the XML text held in _fileString and builds a UTM set and a lat/lon set for each point
    /// set found. Parse and parseGPX reset Status and replace both lists each time they run.
    /// </summary>
    public class XmlParser : Parser
    {
        /// <summary>
        /// datumMatch compares against this value. convertLatLonToUtm and the utm_point_set branch
        /// store the set's datum here just before Datums.datumList.Find, so each lookup uses that
        /// datum. When no name matches, Find returns null and null is assigned to con.Datum.
        /// </summary>
        private string _datum = "NAD83/WGS84";   //the datum - matches against this
        private string _format = "";
        private string _note = "";
        private string _status = "ok";
        /// <summary>
        /// One converter serves every point, and each conversion overwrites its Zone, x, y,
        /// Latitude and Longitude. Each value must be read before the next point is converted.
        /// </summary>
        private ConvertLatLonUtm con;
        public XmlParser()
            : base()
        {
            con = new ConvertLatLonUtm();
        }

        private bool datumMatch(Datum d)
        {
            return (d.Name == _datum);
        }

        private List<UtmPointSet> _utmPointSetList;           //list of UtmPointSets
        private List<LatLonPointSet> _latLonPointSetList;     //LIst of LatLonPointSets
        public List<UtmPointSet> UtmPointSetList
        {
            get
            {
                return _utmPointSetList;
            }
        }
        public List<LatLonPointSet> LatLonPointSetList
        {
            get
            {
                return _latLonPointSetList;
            }
        }

        public delegate void updateErrorEventHandler(Exception error);


        public event updateErrorEventHandler updateErrorEvent;


        public String Format
        {
            get { return _format; }
        }
        public String Note
        {
            get { return _note; }
        }
        public String Status
        {
            get { return _status; }
        }

        /// <summary>
        /// Has no catch, so an exception from LoadXml, Double.Parse or a missing attribute reaches
        /// the caller instead of setting _status.
        /// </summary>
        public void parseGPX()
        {
            _status = "ok";
            XmlDocument doc = new XmlDocument();
            doc.LoadXml(_fileString);                                //load the XML file

            _utmPointSetList = new List<UtmPointSet>();              //The list of UtmPointSets created by the Parse function
            _latLonPointSetList = new List<LatLonPointSet>();        //The list of LatLonPointSets created by the Parse function

            // Falls back to the first top-level node when no gpx element exists.
            XmlNode currNode = doc.ChildNodes[0];
            foreach (XmlNode node in doc.ChildNodes)
            {
                if (node.Name == "gpx")
                {
                    currNode = node;
                    break;
                }
            }
            // If no rte child is found, currNode keeps its earlier node, and the check below skips
            // the build unless that node is itself named rte. Both lists then stay empty.
            foreach (XmlNode node in currNode)
            {
                if (node.Name == "rte")
                {
                    currNode = node;
                    break;
                }
            }
            if (currNode.Name == "rte")
            {
                UtmPointSet uPSet = new UtmPointSet();
                LatLonPointSet lSet = new LatLonPointSet();
                uPSet.LocationName = currNode.ChildNodes[0].InnerText;
                uPSet.Datum = "NAD83/WGS84";
                string format = "ddd_dd";

                foreach (XmlNode ptNode in currNode)
                {
                    if (ptNode.Name == "rtept")
                    {
                        // Attributes are read by position, not by name: 0 is latitude, 1 is
                        // longitude, and 2 and 3 supply the two text fields.
                        string lat = ptNode.Attributes[0].Value;      //current latitude
                        string lon = ptNode.Attributes[1].Value;     //current longitude

                        var ns = 'N';
                        var ew = 'E';
                        // A leading minus is removed and turned into a hemisphere letter, so both
                        // the stored value and the converted text are magnitudes. For example,
                        // "-123.1017" becomes "123.1017" with 'W'.
                        if (lat.Contains("-"))
                        {
                            lat = lat.Replace("-", "");
                            ns = 'S';
                        }
                        if (lon.Contains("-"))
                        {
                            lon = lon.Replace("-", "");
                            ew = 'W';
                        }

                        double flat = Double.Parse(lat);
                        double flon = Double.Parse(lon);
                        string point = ptNode.Attributes[2].Value;
                        string note = ptNode.Attributes[3].Value;

                        // The LatLonPoint constructor takes note before handle, so attribute 2
                        // goes into Note and attribute 3 into Handle.
                        lSet.Points.Add(new LatLonPoint(flat, ns.ToString(), flon, ew.ToString(), format, point, note));

                        // This sees the status left by the previous point's conversion. After a
                        // failure, the next point still gets its lat/lon entry before the loop
                        // ends.
                        if (_status != "ok") break;
                        // con.Zone is read after the conversion call, so it belongs to this point.
                        // A failed conversion still adds a point at (-1,-1).
                        uPSet.Points.Add(new UtmPoint(convertLatLonToUtm(lat, ns, lon, ew, format, uPSet.Datum), con.Zone, point, note));
                    }
                }
                _utmPointSetList.Add(uPSet);
                _latLonPointSetList.Add(lSet);
            }
        }

        /// <summary>
        /// The point set must be the root element, because doc.ChildNodes holds only the
        /// declaration, comments and one root element. Each call therefore yields at most one set.
        /// </summary>
        public void Parse(string format)    //Parse the input XML string
        {
            try
            {
                _status = "ok";
                XmlDocument doc = new XmlDocument();
                doc.LoadXml(_fileString);                                //load the XML file

                _utmPointSetList = new List<UtmPointSet>();              //The list of UtmPointSets created by the Parse function
                _latLonPointSetList = new List<LatLonPointSet>();     //The list of LatLonPointSets created by the Parse function

                //get the list of pointset nodes
                foreach (XmlNode cNode in doc.ChildNodes)                   //go through the children of the document
                {
                    if (cNode.Name == "lat_lon_point_set")  //only parse lat_lon_point_set and utm_point_set elements
                    {
                        UtmPointSet uPSet = new UtmPointSet();
                        LatLonPointSet lSet = new LatLonPointSet();

                        uPSet.LocationName = cNode.Attributes[0].Value;
                        uPSet.Datum = cNode.Attributes[1].Value;

                        foreach (XmlNode ptNode in cNode)
                        {
                            // Each child must be an element with at least six attributes, in the
                            // order latitude, N/S, longitude, E/W, note, handle. A comment child
                            // or a shorter list throws and ends the whole parse.
                            lSet.Points.Add(new LatLonPoint(parseDegrees(ptNode.Attributes[0].Value)
                                , ptNode.Attributes[1].Value
                                , parseDegrees(ptNode.Attributes[2].Value)
                                , ptNode.Attributes[3].Value
                                , format
                                , ptNode.Attributes[4].Value
                                , ptNode.Attributes[5].Value));

                            if (_status != "ok") break;
                            // The element name chooses the conversion format. A child with any
                            // other name gets a lat/lon point but no UTM point. [0] keeps only the
                            // first letter of each direction attribute, so an empty direction
                            // throws.
                            if (ptNode.Name == "ddd_dd" || ptNode.Name == "ddd_mm_mm" || ptNode.Name == "ddd_mm_ss_ss")
                            {
                                uPSet.Points.Add(new UtmPoint(convertLatLonToUtm(ptNode.Attributes[0].Value, ptNode.Attributes[1].Value[0], ptNode.Attributes[2].Value, ptNode.Attributes[3].Value[0], ptNode.Name, cNode.Attributes[1].Value), con.Zone, ptNode.Attributes[4].Value, ptNode.Attributes[5].Value));
                            }
                        }

                        _utmPointSetList.Add(uPSet);
                        _latLonPointSetList.Add(lSet);
                    }
                    else if (cNode.Name == "utm_point_set")
                    {
                        UtmPointSet uPSet = new UtmPointSet();
                        LatLonPointSet lSet = new LatLonPointSet();

                        lSet.LocationName = cNode.Attributes[0].Value;
                        lSet.Datum = cNode.Attributes[1].Value;
                        // The datum is stored before the lookup because datumMatch reads _datum.
                        // con then applies this datum to every UTM to lat/lon conversion in the
                        // set.
                        _datum = lSet.Datum;
                        con.Datum = Datums.datumList.Find(datumMatch);

                        foreach (XmlNode ptNode in cNode)
                        {
                            if (_status != "ok") break;
                            // Children not named dd_dd are skipped silently. Attributes 0 and 1
                            // are parsed as x and y, and attribute 2 goes both into the UtmPoint
                            // and into the conversion.
                            if (ptNode.Name == "dd_dd")
                            {
                                uPSet.Points.Add(new UtmPoint(new Point(double.Parse(ptNode.Attributes[0].Value), double.Parse(ptNode.Attributes[1].Value)), ptNode.Attributes[2].Value, ptNode.Attributes[3].Value, ptNode.Attributes[4].Value));

                                con.convertUtmToLatLon(double.Parse(ptNode.Attributes[0].Value), double.Parse(ptNode.Attributes[1].Value), ptNode.Attributes[2].Value);
                                string ns = "N";
                                string ew = "E";
                                // The hemisphere letter comes from the sign, but the signed value
                                // is stored. For example, -33.9 is kept along with "S".
                                if (con.Latitude < 0) ns = "S";
                                if (con.Longitude < 0) ew = "W";
                                lSet.Points.Add(new LatLonPoint(con.Latitude, ns, con.Longitude, ew, format, ptNode.Attributes[3].Value, ptNode.Attributes[4].Value));
                            }
                        }
                        _utmPointSetList.Add(uPSet);
                        _latLonPointSetList.Add(lSet);
                    }

                }
            }
            catch (Exception e)
            {
                if (updateErrorEvent != null) updateErrorEvent(e);
                _status = "Invalid input, malformed data: " + e.Message + "\r\n" + e.StackTrace;
            }
        }

        /// <summary>
        /// Turns "44", "44 2.7333" or "44 2 43.998" into decimal degrees.
        /// </summary>
        private static double parseDegrees(string value)
        {
            // Each part is divided by 60 to the power of its position, and the results are summed.
            // "44 2 43.998" gives 44 + 2/60 + 43.998/3600 = 44.045555. Two spaces in a row produce
            // an empty part, which Double.Parse rejects.
            return value.Trim().Split(' ').Select((part, i) => Double.Parse(part) / Math.Pow(60, i)).Sum();
        }

        /// <summary>
        /// Returns (-1,-1) with _status set to a message when the direction letters, format or text
        /// are invalid. Exceptions raised inside are caught below.
        /// </summary>
        public Point convertLatLonToUtm(string lat, char ns, string lon, char ew, string format, string datum)
        {
            try
            {
                _datum = datum;
                _status = "ok";
                _format = format;
                Point utm = new Point(-1, -1);

                double srclat = 0;
                double srclong = 0;

                //get the datum
                con.Datum = Datums.datumList.Find(datumMatch);

                if (!(ns == 'N' || ns == 'S') || !(ew == 'E' || ew == 'W')) throw new Exception("Direction string wrong format");

                //convert the input degree values to radian values
                if (format == "ddd_dd")
                {
                    // ConvertDegRad reports through its static Status. Checking it here skips the
                    // longitude when the latitude already failed. The longitude's status is
                    // checked at the final branch.
                    srclat = ConvertDegRad.getRadians(lat, ns);
                    if (ConvertDegRad.Status != "ok") throw new Exception(ConvertDegRad.Status);
                    srclong = ConvertDegRad.getRadians(lon, ew);
                }
                else if (format == "ddd_mm_mm")
                {
                    // Splits at the first space, so "44 2.7333" gives "44" and "2.7333". Text
                    // without a space makes IndexOf return -1, and Substring then throws into the
                    // catch.
                    string latd = lat.Substring(0, lat.IndexOf(" "));
                    string latm = lat.Substring(lat.IndexOf(" ") + 1, lat.Length - lat.IndexOf(" ") - 1);
                    string lond = lon.Substring(0, lon.IndexOf(" "));
                    string lonm = lon.Substring(lon.IndexOf(" ") + 1, lon.Length - lon.IndexOf(" ") - 1);

                    srclat = ConvertDegRad.getRadians(latd, latm, ns);
                    if (ConvertDegRad.Status != "ok") throw new Exception(ConvertDegRad.Status);
                    srclong = ConvertDegRad.getRadians(lond, lonm, ew);
                }
                else if (format == "ddd_mm_ss_ss")
                {
                    //populate all initial strings
                    string latd = lat.Substring(0, lat.IndexOf(" "));
                    // In "44 2 43.998", the spaces are at 2 and 4. Minutes span from 3 to the
                    // second space, giving "2", and seconds run from 5 to the end, giving
                    // "43.998".
                    string latm = lat.Substring(lat.IndexOf(" ") + 1, lat.IndexOf(" ", lat.IndexOf(" ") + 1) - lat.IndexOf(" ") - 1);
                    string lats = lat.Substring(lat.IndexOf(" ", lat.IndexOf(" ") + 1) + 1, lat.Length - lat.IndexOf(" ", lat.IndexOf(" ") + 1) - 1);
                    string lond = lon.Substring(0, lon.IndexOf(" "));
                    string lonm = lon.Substring(lon.IndexOf(" ") + 1, lon.IndexOf(" ", lon.IndexOf(" ") + 1) - lon.IndexOf(" ") - 1);
                    string lons = lon.Substring(lon.IndexOf(" ", lon.IndexOf(" ") + 1) + 1, lon.Length - lon.IndexOf(" ", lon.IndexOf(" ") + 1) - 1);

                    srclat = ConvertDegRad.getRadians(latd, latm, lats, ns);
                    if (ConvertDegRad.Status != "ok") throw new Exception(ConvertDegRad.Status);
                    srclong = ConvertDegRad.getRadians(lond, lonm, lons, ew);
                }

                //check status for any errors
                if ((format == "ddd_dd" || format == "ddd_mm_mm" || format == "ddd_mm_ss_ss") && ConvertDegRad.Status == "ok")
                {
                    //convert the radian values to UTM points
                    con.convertLatLonToUtm(srclat, srclong);
                    // con.x and con.y are read right after the conversion, before any later call
                    // can overwrite them.
                    return new Point(con.x, con.y);
                }
                else
                {
                    _status = "Invalid input, malformed data";
                    return utm;
                }
            }
            catch (Exception e)
            {
                if (updateErrorEvent != null) updateErrorEvent(e);
                _status = "Invalid input, malformed data: " + e.Message + "\r\n" + e.StackTrace;
                return new Point(-1,-1);
            }

        }
    }
}
