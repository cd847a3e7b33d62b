namespace PRINORIA.PluginEngine
{
    /// <summary>
    /// A toolbar button. The host creates it from the ID a toolbar gives, calls OnCreate with
    /// itself and OnClick on each click.
    /// </summary>
    public interface ICommand
    {
        System.Drawing.Bitmap BitMap { get; }
        string Category { get; }
        string Caption { get; }
        bool Checked { get; }
        bool Enabled { get; }
        string Message { get; }
        string Name { get; }
        string Tooltip { get; }
        void OnClick();
        void OnCreate(IApplication hook);
    }
}
