using System;
using System.Linq;
using System.ComponentModel;

namespace UtmConvert
{
    /// <summary>
    /// A generic x,y pair used for representing data points throughout the program
    /// </summary>
    public class Point
    {
        #region Private Fields

        //these are the x and y fields
        private double _x = 0;
        /// <summary>
        /// Both coordinates start at 0 when the default constructor is used.
        /// </summary>
        private double _y = 0;


        #endregion

        #region Public Interface

        /// <summary>
        /// The x coordinate of this point
        /// </summary>
        [Description("X coordinate of the UTM point")]
        [Category("UTM Point Settings")]
        public double X
        {
            get { return _x; }
            set { _x = value; }
        }

        /// <summary>
        /// The y coordinate of this point
        /// </summary>
        [Description("Y coordinate of the UTM point")]
        [Category("UTM Point Settings")]
        public double Y
        {
            get { return _y; }
            set { _y = value; }
        }

        #endregion

        #region Contructors
        /// <summary>
        /// Basic default constructor, does nothing
        /// </summary>
        public Point() { }

        /// <summary>
        /// Constructs a point with the given x and y coordinates
        /// </summary>
        /// <param name="x">The x coordinate</param>
        /// <param name="y">The y coordinate</param>
        public Point(double x, double y)
        {
            _x = x;
            _y = y;
        }

        /// <summary>
        /// Constructs a point with the given x and y coordinates
        /// </summary>
        /// <param name="x">The x coordinate</param>
        /// <param name="y">The y coordinate</param>
        public Point(int x, int y)
        {
            // new Point(-1, -1) and other integer literals bind to this overload; every int
            // converts to double exactly.
            _x = x;
            _y = y;
        }
        /// <summary>
        /// Constructs a point with the given x and y coordinates
        /// </summary>
        /// <param name="x">The x coordinate</param>
        /// <param name="y">The y coordinate</param>
        public Point(float x, float y)
        {
            // Precision is already limited by float before widening. A northing of 4876543.21f is
            // stored as 4876543.0, because float steps are 0.5 at that size.
            _x = x;
            _y = y;
        }
        /// <summary>
        /// Constructs a point from the given x and y strings, leaving a coordinate at 0 if it cannot be parsed.
        /// </summary>
        /// <param name="x">Point x value</param>
        /// <param name="y">Point y value</param>
        public Point(string x, string y)
        {
            // TryParse writes 0 on failure, so "abc" gives 0 with no error. A bad value cannot be
            // told apart from a real zero.
            Double.TryParse(x, out _x);
            Double.TryParse(y, out _y);
        }
        #endregion

       
    } //end of file
}
