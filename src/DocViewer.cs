using System;
using System.Windows.Forms;

namespace UtmConvert
{
    /// <summary>
    /// Represents the form which allows the user to view the documentation
    /// </summary>
    public partial class DocViewer : Form
    {
        /// <summary>
        /// DocViewer constructor
        /// </summary>
        public DocViewer()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Opens the given documentation file for viewing in the Web Browser
        /// </summary>
        /// <param name="docName">The file containing the documentation to view</param>
        public void viewDocument(string docName)
        {
            //open up the new url we want to show
            DocViewerWebBrowser.Url = new Uri(Application.StartupPath + "\\docs\\" + docName, UriKind.Absolute);
            // docName is relative to the docs folder beside the executable, so "help.html" opens
            // StartupPath\docs\help.html. The title shows docName as given.
            this.Text = docName;
        }
    }
}
