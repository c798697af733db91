using System;
using System.Windows.Forms;
using System.Reflection;

namespace PelleLio
{
    static class Program
    {
        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        [STAThread]
        static void Main()
        {
            // Load the embedded Ionic.Zip dll
            EmbeddedAssembly.Load("PelleLio.Embedded_DLL.Ionic.Zip.dll", "Ionic.Zip.dll");

            // Hooking Assembly Resolve event
            AppDomain.CurrentDomain.AssemblyResolve += new ResolveEventHandler(CurrentDomain_AssemblyResolve);

            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            // Ionic.Zip is loaded and the resolve handler hooked before the form runs, because the
            // form uses ZipFile.
            Application.Run(new Main());
        }
     
        static Assembly CurrentDomain_AssemblyResolve(object sender, ResolveEventArgs args)
        {
            // Returns null for names that were never loaded, so resolution fails as it normally
            // would.
            return EmbeddedAssembly.Get(args.Name);
        }
    }
}
