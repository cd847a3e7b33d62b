using log4net;

namespace PRINORIA.PluginEngine
{
    /// <summary>
    /// The program's log, shared by the host and every plug-in.
    /// </summary>
    public static class AppLog
    {
        public static readonly ILog log = LogManager.GetLogger("PRINORIA");
    }
}
