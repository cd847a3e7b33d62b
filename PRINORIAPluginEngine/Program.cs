using System;
using System.Windows.Forms;

namespace PRINORIA.PluginEngine
{
    /// <summary>
    /// The start: log to the console and open the main window.
    /// </summary>
    public static class Program
    {
        [STAThread]
        public static void Main()
        {
            log4net.Config.BasicConfigurator.Configure();
            Application.EnableVisualStyles();
            Application.Run(new MainFrm());
        }
    }
}
