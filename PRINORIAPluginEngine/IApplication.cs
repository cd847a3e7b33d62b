namespace PRINORIA.PluginEngine
{
    /// <summary>
    /// The host that commands are created in: the main window and its image view.
    /// </summary>
    public interface IApplication
    {
        RSIMGControl.control.IMGControl imgControl { get; }
    }
}
