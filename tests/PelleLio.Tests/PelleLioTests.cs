/*
 * Tests for the Main window, the HowTo window, EmbeddedAssembly and IniFile. The static
 * constructor registers the embedded Ionic.Zip resolver once for the whole class. Each test then
 * gets its own empty temporary folder as the working folder, and Dispose closes open forms,
 * restores the folder and deletes it.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using Xunit;

// The tests change the working folder, where the program's C:\ paths lie under Mono.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace PelleLio.Tests
{
    public class PelleLioTests : IDisposable
    {
        /// <summary>
        /// Tests write this file so that Main finds a File= entry under [FromStation0].
        /// </summary>
        const string SifiledbPath = @"C:\Program Files\Sirona\SIDEXIS4\XG\SIFILEDB.INI";
        // Non-ASCII, as SIDEXIS writes it in the ANSI code page: the README's test command runs in a Latin-1 locale.
        const string SiominPath = @"\\server\Radiología\Siomin.sdx";

        /// <summary>
        /// Captured before the switch so Dispose can put it back before deleting the temporary
        /// folder.
        /// </summary>
        readonly string previousFolder = Environment.CurrentDirectory;
        /// <summary>
        /// A random name gives every test instance a new, empty folder.
        /// </summary>
        readonly string folder = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());

        /// <summary>
        /// Runs once, before the first instance, so the AssemblyResolve handler is added only once.
        /// </summary>
        static PelleLioTests()
        {
            // As Program.Main does it.
            EmbeddedAssembly.Load("PelleLio.Embedded_DLL.Ionic.Zip.dll", "Ionic.Zip.dll");
            AppDomain.CurrentDomain.AssemblyResolve += (sender, args) => EmbeddedAssembly.Get(args.Name);
        }

        /// <summary>
        /// xUnit builds a new instance for each test, so this setup runs before every test.
        /// </summary>
        public PelleLioTests()
        {
            Directory.CreateDirectory(folder);
            Environment.CurrentDirectory = folder;
        }

        public void Dispose()
        {
            // ToList copies the forms first, because disposing a form removes it from OpenForms
            // while the loop would still be enumerating it.
            foreach (Form form in Application.OpenForms.Cast<Form>().ToList())
                form.Dispose();
            Environment.CurrentDirectory = previousFolder;
            Directory.Delete(folder, true);
        }

        /// <summary>
        /// Show is needed because a form's Load event only fires when the form is first shown.
        /// </summary>
        static Main ShowMain()
        {
            Main main = new Main();
            main.Show();
            return main;
        }

        [Fact]
        public void Start_ResolvesIonicZipFromTheEmbeddedAssembly()
        {
            // The full name comes from Main's references, so version and token match what the
            // runtime would request.
            AssemblyName ionicZip = typeof(Main).Assembly.GetReferencedAssemblies().Single(name => name.Name == "DotNetZip");

            Assert.NotNull(EmbeddedAssembly.Get(ionicZip.FullName).GetType("Ionic.Zip.ZipFile"));
            // An assembly that was never loaded gives null, so the handler resolves nothing for
            // it.
            Assert.Null(EmbeddedAssembly.Get("NotLoaded, Version=1.0.0.0, Culture=neutral, PublicKeyToken=null"));
        }

        [Fact]
        public void Load_ShowsTheSiominPathFromSifiledb()
        {
            // Encoding.Default writes the non-ASCII path in the ANSI code page that IniFile reads
            // with.
            File.WriteAllText(SifiledbPath, "[FromStation0]\r\nFile=" + SiominPath + "\r\n", Encoding.Default);
            Assert.Equal(SiominPath, ShowMain().Controls["CurrentSiominPathTxtBox"].Text);

            // With no file, IniFile.Read finds no line and returns "", so the box is empty.
            File.Delete(SifiledbPath);
            Assert.Equal("", ShowMain().Controls["CurrentSiominPathTxtBox"].Text);
        }

        [Fact]
        public void HowTo_LinkOpensTheHowToWindow()
        {
            LinkLabel link = (LinkLabel)ShowMain().Controls["HowToLabel"];
            // OnLinkClicked is protected, so reflection raises LinkClicked as a user's click on
            // the label's first link would.
            typeof(LinkLabel).GetMethod("OnLinkClicked", BindingFlags.NonPublic | BindingFlags.Instance)
                .Invoke(link, new object[] { new LinkLabelLinkClickedEventArgs(link.Links[0]) });

            Assert.Contains(Application.OpenForms.Cast<Form>(), form => form is HowTo && form.Visible);
        }

        [Fact]
        public void Run_TwiceUnpacksBacksUpAndWritesSifiledb()
        {
            File.WriteAllText(SifiledbPath, "[FromStation0]\r\nFile=" + SiominPath + "\r\n", Encoding.Default);
            Main main = ShowMain();
            Button run = (Button)main.Controls["Run_Btn"];
            // The second click runs with the files from the first already present.
            run.PerformClick();
            run.PerformClick();

            string dir = @"C:\Sidexis";
            foreach (string name in new[] { "Files.zip", "Sidexis.exe", "SidexisProxy.ini", "SIDIIN.exe", "Sidexis.exe.bak", "SidexisProxy.ini.bak", "Sifiledb.ini.bak" })
                Assert.True(File.Exists(Path.Combine(dir, name)), name);
            IniFile sifiledb = new IniFile(Path.Combine(dir, "Sifiledb.ini"));
            Assert.Equal(Environment.MachineName, sifiledb.Read("Station", "Location"));
            Assert.Equal(SiominPath, sifiledb.Read("File", "FromStation0"));
            Assert.Equal(SiominPath, sifiledb.Read("File", "FromStation1"));
            Assert.EndsWith("All Processing is Complete.", main.Controls["ResultBox"].Text);
        }

        [Fact]
        public void IniFile_WritesInPlaceAndReadsWithoutRegardToCase()
        {
            File.WriteAllLines("a.ini", new[] { "; comment", "[Location]", "Station=old", "", "[FromStation0]", "File=x", "", "[Other]", "Key=1" });
            IniFile ini = new IniFile("a.ini");
            ini.Write("Station", "new", "Location");
            // "location" matches [Location] regardless of case, so Extra=e goes in right after
            // Station=new.
            ini.Write("Extra", "e", "location");
            // A missing section is added at the end, with its key.
            ini.Write("File", "y", "FromStation1");
            new IniFile("new.ini").Write("File", "z", "FromStation0");

            Assert.Equal(new[] { "; comment", "[Location]", "Station=new", "Extra=e", "", "[FromStation0]", "File=x", "", "[Other]", "Key=1", "[FromStation1]", "File=y" }, File.ReadAllLines("a.ini"));
            Assert.Equal(new[] { "[FromStation0]", "File=z" }, File.ReadAllLines("new.ini"));
            Assert.Equal("new", ini.Read("STATION", "location"));
            // Key lies in [Other], not in [Location], so the read gives "".
            Assert.Equal("", ini.Read("Key", "Location"));
        }
    }
}
