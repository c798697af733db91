/*
 * Sets up a C:\Sidexis folder from resources embedded in the program. On load, the form reads a
 * path from the installed SIFILEDB.INI, keeps it in CurrentSiominPath and shows it. Run makes sure
 * the folder exists and then calls InsertFiles. InsertFiles backs up the current files, writes and
 * unpacks the embedded files, and then calls WriteINIFiles. WriteINIFiles uses the path read at
 * load to update the new Sifiledb.ini.
 */
using System;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using PelleLio;
using Ionic.Zip;

namespace PelleLio
{
    public partial class Main : Form
    {
        public Main()
        {
            InitializeComponent();
        }

        private void Form1_Load(object sender, EventArgs e)
        {
            ResultBox.AppendText("Verify that the path above to Siomin.sdx is correct.");
            
            IniFile o_iniFile = new IniFile(@"C:\Program Files\Sirona\SIDEXIS4\XG\SIFILEDB.INI");

            // The value kept here is used again by WriteINIFiles when Run is clicked, so the new
            // Sifiledb.ini gets the same path as the installed one.
            CurrentSiominPath = o_iniFile.Read("File", "FromStation0");
            CurrentSiominPathTxtBox.Text = CurrentSiominPath;

        }

        private void HowToLabel_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            HowTo o_HowToForm = new HowTo();
            o_HowToForm.Show();
        }

        private void Run_Btn_Click(object sender, EventArgs e)
        {
            ResultBox.AppendText("\r\n");
            ResultBox.AppendText("Checing for existing C:\\Sidexis Folder.");
            string path = @"C:\Sidexis";

            // Checking for existing C:\Sidexis folder
            if (!Directory.Exists(path))
            {
                ResultBox.AppendText("\r\n");
                ResultBox.AppendText("Existing folder not found.");
                ResultBox.AppendText("\r\n");
                ResultBox.AppendText("Creating C:\\Sidexis Folder.");
                Directory.CreateDirectory(path);
                // Both branches call InsertFiles, and in both the folder already exists by this
                // point.
                InsertFiles();
            }
            else
            {
                InsertFiles();
            }
        }

        private void InsertFiles()
        {
            ResultBox.AppendText("\r\n");
            ResultBox.AppendText( "Writing and unpacking required files into C:\\Sidexis.");

            ////Determining existing/modified files so they don't get overwritten
            string dirName = @"C:\Sidexis";
            string SidexisExePath = Path.Combine(dirName, "Sidexis.exe");
            string SidexisProxyIniPath = Path.Combine(dirName, "SidexisProxy.ini");
            string SiFiledbPath = Path.Combine(dirName, "Sifiledb.ini");

            // When InsertFiles is called from Run_Btn_Click, the folder has just been checked or
            // created, so this block runs.
            if (Directory.Exists(dirName))
            {
                // Old .bak files are deleted before the renames below because File.Move throws if
                // the target already exists. SIDIIN.exe is deleted so it is written again further
                // down.
                if (System.IO.File.Exists(Path.Combine(dirName, "SIDIIN.exe")))
                {
                    System.IO.File.Delete(Path.Combine(dirName, "SIDIIN.exe"));
                }
                if (System.IO.File.Exists(Path.Combine(dirName, "Sidexis.log")))
                {
                    System.IO.File.Delete(Path.Combine(dirName, "Sidexis.log"));
                }
                if (System.IO.File.Exists(Path.Combine(dirName, "Sidexis.exe.bak")))
                {
                    System.IO.File.Delete(Path.Combine(dirName, "Sidexis.exe.bak"));
                }
                if (System.IO.File.Exists(Path.Combine(dirName, "SidexisProxy.ini.bak")))
                {
                    System.IO.File.Delete(Path.Combine(dirName, "SidexisProxy.ini.bak"));
                }
                if (System.IO.File.Exists(Path.Combine(dirName, "Sifiledb.ini.bak")))
                {
                    System.IO.File.Delete(Path.Combine(dirName, "Sifiledb.ini.bak"));
                }

                // Current files are renamed, not deleted, so one earlier copy is kept. Each new
                // run replaces the older .bak.
                if (System.IO.File.Exists(SidexisExePath) == true)
                {
                    System.IO.File.Move(SidexisExePath, Path.Combine(dirName, "Sidexis.exe.bak"));
                }
                if (System.IO.File.Exists(SidexisProxyIniPath) == true)
                {
                    System.IO.File.Move(SidexisProxyIniPath, Path.Combine(dirName, "SidexisProxy.ini.bak"));
                }
                if (System.IO.File.Exists(SiFiledbPath) == true)
                {
                    System.IO.File.Move(SiFiledbPath, Path.Combine(dirName, "Sifiledb.ini.bak"));
                }

                ////Creating and writing files to disk
                if (System.IO.File.Exists(Path.Combine(dirName, "Files.zip")) == false)
                {
                    // Files.zip is only written when it is missing, so a Files.zip already on disk
                    // is reused as it is. FileMode.CreateNew would throw if the file existed, and
                    // the check above rules that out.
                    string ZIPpath = Path.Combine(dirName, "Files.zip");
                    Stream inputStream = Assembly.GetExecutingAssembly().GetManifestResourceStream("PelleLio.Embedded_Zip.Files.zip");
                    FileStream outputStream = new FileStream(ZIPpath, FileMode.CreateNew);
                    // Copies one byte at a time, up to the Length the resource stream reports.
                    for (int i = 0; i < inputStream.Length; ++i)
                    {
                        outputStream.WriteByte((byte)inputStream.ReadByte());
                    }
                    outputStream.Close();
                }

                // ZipFile comes from Ionic.Zip, which Program loads from an embedded resource and
                // resolves through its AssemblyResolve handler before this form is created.
                using (ZipFile zip = ZipFile.Read(Path.Combine(dirName, "Files.zip")))
                {
                    zip.ExtractAll(dirName);
                }               

                // SIDIIN.exe was deleted above, so this copy from resources runs unless extracting
                // the zip has just created it.
                if (System.IO.File.Exists(Path.Combine(dirName, "SIDIIN.exe")) == false)
                {
                    string SIDIINpath = Path.Combine(dirName, "SIDIIN.exe");
                    Stream inputStream = Assembly.GetExecutingAssembly().GetManifestResourceStream("PelleLio.Embedded_Zip.SIDIIN.exe");
                    FileStream outputStream = new FileStream(SIDIINpath, FileMode.CreateNew);
                    for (int i = 0; i < inputStream.Length; ++i)
                    {
                        outputStream.WriteByte((byte)inputStream.ReadByte());
                    }
                    outputStream.Close();
                }

                WriteINIFiles();
            }
        }      

        private void WriteINIFiles()
        {

            ResultBox.AppendText("\r\n");
            ResultBox.AppendText("Modifying INI files to match existing siomin.sdx file.");

            IniFile o_iniFile = new IniFile(Path.Combine(@"C:\Sidexis", "Sifiledb.ini"));

            // The machine name is written into the Sifiledb.ini that has just been unpacked.
            o_iniFile.Write("Station", Environment.MachineName, "Location");

            // FromStation0 and FromStation1 both get the path that Form1_Load read from the
            // installed INI.
            o_iniFile.Write("File", CurrentSiominPath, "FromStation0");
            o_iniFile.Write("File", CurrentSiominPath, "FromStation1");
            ResultBox.AppendText("\r\n");
            ResultBox.AppendText("All Processing is Complete.");
        }
     
    }
}
