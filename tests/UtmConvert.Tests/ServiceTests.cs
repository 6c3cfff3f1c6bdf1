/*
 * Checks the service layer: UtmConvertService used through its interface, the HttpService
 * finalizer after a failed construction, and DocViewer loading the help page.
 */
using System;
using System.IO;
using System.Reflection;
using System.Runtime.Serialization;
using Xunit;

namespace UtmConvert.Tests
{
    public class ServiceTests
    {
        [Fact]
        public void ServiceConvertsAndReportsStatus()
        {
            // The service holds one XmlParser, so getStatus reports the latest call, and the
            // failing second call replaces the earlier "ok".
            IUtmConvertService service = new UtmConvertService();

            Point utm = service.convertLatLonToUtm("44.045555", 'N', "123.1017", 'W', "ddd_dd", "NAD83/WGS84");
            Assert.Equal(491852.5, utm.X, 1.0);
            Assert.Equal(4876937.6, utm.Y, 1.0);
            Assert.Equal("ok", service.getStatus());

            utm = service.convertLatLonToUtm("44.045555", 'N', "123.1017", 'W', "ddd", "NAD83/WGS84");
            Assert.Equal(-1, utm.X);
            Assert.Equal(-1, utm.Y);
            Assert.StartsWith("Invalid input, malformed data", service.getStatus());
        }

        [Fact]
        public void MalformedUriDoesNotCrashTheFinalizer()
        {
            Assert.Throws<UriFormatException>(() => new HttpService("not a uri", "UtmConvertService"));
            // The test host ignores exceptions on the finalizer thread, so the finalizer is run here,
            // on a service left as the malformed URI leaves it: with no host.
            object service = FormatterServices.GetUninitializedObject(typeof(HttpService));
            // Invoke wraps anything the finalizer throws in TargetInvocationException, which fails
            // the test; its fields are all left at their defaults, so the host is null.
            typeof(HttpService).GetMethod("Finalize", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(service, null);
        }

        [Fact]
        public void DocViewerShowsHelpBesideTheProgram()
        {
            using (DocViewer viewer = new DocViewer())
            {
                viewer.viewDocument("help.html");
                Assert.Equal("help.html", viewer.Text);
            }
            // The help page must be copied into a docs folder beside the test binaries.
            Assert.True(File.Exists(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "docs", "help.html")));
        }
    }
}
