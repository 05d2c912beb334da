/*
 * Tests XmlManager by saving and loading a Settings object through temp files. Each test instance
 * creates two empty files with Path.GetTempFileName, and Dispose deletes both. One test covers a
 * full round trip followed by an overwrite with a shorter document. The other writes XML by hand
 * whose DTD declares an external entity pointing at the second file, and it expects the load to
 * fail.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Xml;
using GALROTIA.Commons.Xml;
using Xunit;

namespace GALROTIA.Commons.Tests
{
    public class Settings
    {
        public string Name;
        public int Count;
        /// <summary>
        /// Initialized here so the round-trip test's collection initializer can add to it, and so a
        /// Settings saved with only Name has an empty list.
        /// </summary>
        public List<string> Items = new List<string>();
    }

    public class XmlManagerTests : IDisposable
    {
        private readonly string strPath = Path.GetTempFileName();
        private readonly string strSecretPath = Path.GetTempFileName();
        private readonly XmlManager manager = new XmlManager();

        public void Dispose()
        {
            File.Delete(strPath);
            File.Delete(strSecretPath);
        }

        [Fact]
        public void SaveThenLoadGivesTheSettingsBack()
        {
            Settings objSettings = new Settings { Name = "main", Count = 3, Items = { "a", "b", "c" } };
            Assert.True(manager.Save(objSettings, typeof(Settings), strPath));

            Settings objLoaded = (Settings)manager.Load(typeof(Settings), strPath);
            Assert.Equal("main", objLoaded.Name);
            Assert.Equal(3, objLoaded.Count);
            Assert.Equal(new[] { "a", "b", "c" }, objLoaded.Items);

            // A shorter save over a longer file must leave no trailing bytes of the old one.
            Assert.True(manager.Save(new Settings { Name = "x" }, typeof(Settings), strPath));
            objLoaded = (Settings)manager.Load(typeof(Settings), strPath);
            Assert.Equal("x", objLoaded.Name);
            Assert.Empty(objLoaded.Items);
        }

        [Fact]
        public void LoadResolvesNoExternalEntity()
        {
            File.WriteAllText(strSecretPath, "secret-text");
            // The entity's SYSTEM identifier takes a URI, so the path is turned into a file URI.
            string strUri = new Uri(strSecretPath).AbsoluteUri;
            File.WriteAllText(strPath,
                "<?xml version=\"1.0\"?>\n" +
                "<!DOCTYPE Settings [<!ENTITY ext SYSTEM \"" + strUri + "\">]>\n" +
                "<Settings><Name>&ext;</Name></Settings>");

            InvalidOperationException objError = Assert.Throws<InvalidOperationException>(
                () => manager.Load(typeof(Settings), strPath));
            // The failure is expected to come from the XML parser, and the exception text must not
            // contain the second file's contents.
            Assert.IsType<XmlException>(objError.InnerException);
            Assert.DoesNotContain("secret-text", objError.ToString());
        }
    }
}
