// Stand-in for PowerPoint and for the VSTO loader: starts the add-in as Office does, in a window that shows
// its ribbon and a presentation given on the command line.
using System;
using System.IO;
using System.Reflection;
using System.Windows.Forms;

namespace PowerPointHost
{
    static class Program
    {
        /// <summary>
        /// PowerPointHost.exe CAPTION [SECONDS[h] ...]: one entry per slide, its advance time in seconds
        /// (0: no timed advance) with h for a hidden slide, e.g. Sales.pptx 3 0 12.5h 90
        /// </summary>
        [STAThread]
        static int Main(string[] args)
        {
            // VSTO gives each add-in a domain of its own, with the add-in's own configuration file.
            if (AppDomain.CurrentDomain.IsDefaultAppDomain())
            {
                string exePath = Assembly.GetExecutingAssembly().Location;
                AppDomainSetup setup = new AppDomainSetup
                {
                    ApplicationBase = Path.GetDirectoryName(exePath),
                    ConfigurationFile = Path.Combine(Path.GetDirectoryName(exePath), "PowerPointToCmsAddIn.dll.config")
                };
                return AppDomain.CreateDomain("PowerPointToCmsAddIn", null, setup).ExecuteAssembly(exePath, args);
            }
            Application.EnableVisualStyles();
            Application.Run(new HostForm(args));
            return 0;
        }
    }
}
