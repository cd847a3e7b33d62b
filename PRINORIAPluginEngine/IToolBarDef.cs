namespace PRINORIA.PluginEngine
{
    /// <summary>
    /// A toolbar: its positions 0 to ItemCount - 1 each give the ID (full type name) of a command.
    /// </summary>
    public interface IToolBarDef
    {
        string Caption { get; }
        string Name { get; }
        long ItemCount { get; }
        void GetItemInfo(int pos, IItemDef itemDef);
    }

    public interface IItemDef
    {
        string ID { get; set; }
    }

    /// <summary>
    /// Marks a class of a plug-in assembly.
    /// </summary>
    public interface IPlugin
    {
    }
}
