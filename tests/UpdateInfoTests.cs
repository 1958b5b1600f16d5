/*
 * Checks that SoftwareUpdateInfo round-trips through XmlSerializer. An XML description with a
 * name, a change-log URL and two File entries is deserialized and every value is compared. The
 * object is then serialized again, and the test checks the order of the output elements and the
 * attribute values of the last File.
 */
using System.IO;
using System.Linq;
using System.Xml.Linq;
using System.Xml.Serialization;
using LorbeRa.SoftwareUpdate2;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Updater.Tests
{
    public class UpdateInfoTests
    {
        [Fact]
        public void DescriptionIsReadAndWrittenAsXml()
        {
            const string description = @"<SoftwareUpdateInfo><SoftName>Demo</SoftName><ChangeLogUrl>http://host/changes.txt</ChangeLogUrl>
  <File Name=""notes.txt"" Version=""1.1"" Size=""120"" LocalFilePath=""notes.txt"" DownloadUrl=""http://host/notes.txt"" IsCompress=""false"" IsOpen=""false"" IsShow=""true"" />
  <File Name=""docs"" Version=""2"" Size=""900"" LocalFilePath=""docs/readme.txt"" DownloadUrl=""http://host/docs.zip"" IsCompress=""true"" IsOpen=""true"" IsShow=""false"" />
</SoftwareUpdateInfo>";
            XmlSerializer serializer = new XmlSerializer(typeof(SoftwareUpdateInfo));
            SoftwareUpdateInfo info = (SoftwareUpdateInfo)serializer.Deserialize(new StringReader(description));

            Assert.Equal(new[] { "Demo", "http://host/changes.txt" }, new[] { info.SoftName, info.ChangeLogUrl });
            // Each file is flattened into one pipe-joined string so that all eight properties are
            // compared in a single assertion; string.Join formats the booleans through
            // bool.ToString, which gives "True" and "False".
            Assert.Equal(new[] { "notes.txt|1.1|120|notes.txt|http://host/notes.txt|False|False|True", "docs|2|900|docs/readme.txt|http://host/docs.zip|True|True|False" },
                info.Files.Select(f => string.Join("|", f.Name, f.Version, f.Size, f.LocalFilePath, f.DownloadUrl, f.IsCompress, f.IsOpen, f.IsShow)));

            StringWriter writer = new StringWriter();
            serializer.Serialize(writer, info);
            XElement root = XElement.Parse(writer.ToString());
            Assert.Equal(new[] { "SoftName", "ChangeLogUrl", "File", "File" }, root.Elements().Select(e => e.Name.LocalName));
            XElement docs = root.Elements("File").Last();
            // The serializer writes XML booleans in lowercase, so here the flags read "true",
            // "true", "false". The comparison depends on the attributes being emitted in this
            // order.
            Assert.Equal(new[] { "docs", "2", "900", "docs/readme.txt", "http://host/docs.zip", "true", "true", "false" }, docs.Attributes().Select(a => a.Value));
        }
    }
}
