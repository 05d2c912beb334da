/*
 * Demonstrates a round trip through both helpers. An AppSettings object is saved to an XML file in
 * the temp folder, loaded back into a new instance and printed, and then the file is deleted.
 * Next, a string value is written under a current-user registry key, read back and deleted. A
 * final read returns null, which prints "(gone)".
 */
using System;
using System.IO;
using GALROTIA.Commons.Registrys;
using GALROTIA.Commons.Xml;

namespace GALROTIA.Commons.Example
{
    public class AppSettings
    {
        public string UserName;
        public int WindowWidth;
        public bool ShowToolbar;
    }

    public static class Program
    {
        public static void Main()
        {
            XmlManager xmlManager = new XmlManager();
            string strPath = Path.Combine(Path.GetTempPath(), "GALROTIA.Commons.Example.xml");
            AppSettings objSettings = new AppSettings { UserName = "taro", WindowWidth = 800, ShowToolbar = true };
            Console.WriteLine("Saved: " + xmlManager.Save(objSettings, typeof(AppSettings), strPath));
            // Load returns object, so the caller casts the result to the type it passed in.
            AppSettings objLoaded = (AppSettings)xmlManager.Load(typeof(AppSettings), strPath);
            Console.WriteLine("Loaded: UserName={0}, WindowWidth={1}, ShowToolbar={2}",
                objLoaded.UserName, objLoaded.WindowWidth, objLoaded.ShowToolbar);
            File.Delete(strPath);

            RegistryManager registryManager = new RegistryManager();
            string strKey = @"Software\GALROTIA.Commons.Example";
            registryManager.SetCURegistryKeyStringValue(strKey, "Theme", "dark");
            Console.WriteLine("Registry Theme: " + registryManager.GetCURegistryKeyValue(strKey, "Theme"));
            registryManager.DeleteCURegistryKeyStringValue(strKey, "Theme");
            Console.WriteLine("After delete: " + (registryManager.GetCURegistryKeyValue(strKey, "Theme") ?? "(gone)"));
        }
    }
}
