/*
 * Checks that XmlControl.Xml_write keeps an existing file when told not to overwrite, replaces it
 * by default, and throws an IOException when the target folder cannot exist.
 */
using System.IO;
using Server.Communication_Types;
using Xunit;

namespace Server.Tests
{
    public class XmlControlTests
    {
        [Fact]
        public void Xml_write_keeps_a_file_it_may_not_overwrite_and_reports_a_write_that_fails()
        {
            string file = Path.Combine(Path.GetTempPath(), "xml_control_test.xml");
            XmlControl.Xml_write(new RemoteClient { id = 1 }, file);
            XmlControl.Xml_write(new RemoteClient { id = 2 }, file, false);
            Assert.Contains("<id>1</id>", File.ReadAllText(file));
            XmlControl.Xml_write(new RemoteClient { id = 3 }, file);
            Assert.Contains("<id>3</id>", File.ReadAllText(file));

            // This path uses the test file as a folder, so the write cannot succeed; ThrowsAny
            // also accepts subtypes such as DirectoryNotFoundException.
            Assert.ThrowsAny<IOException>(() => XmlControl.Xml_write(new RemoteClient(), Path.Combine(file, "no folder", "client.xml")));
        }
    }
}
