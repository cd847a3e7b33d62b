/*
 * Builds the main window by scanning every DLL in the program's base directory, making a toolbar
 * for each concrete IToolBarDef type and a button for each command it lists. Each button keeps its
 * ICommand in Tag and runs it through RunCommand, which logs and shows any exception instead of
 * letting it escape the click.
 */
using System;
using System.IO;
using System.Reflection;
using System.Windows.Forms;

namespace PRINORIA.PluginEngine
{
    /// <summary>
    /// The main window: the image view, and a toolbar for every IToolBarDef found in the
    /// assemblies beside the program.
    /// </summary>
    public class MainFrm : Form, IApplication
    {
        private RSIMGControl.control.IMGControl __imgControl;

        /// <summary>
        /// Gives the host the command ID a toolbar sets for a position.
        /// </summary>
        private class ItemDef : IItemDef
        {
            public string ID { get; set; }
        }

        public MainFrm()
        {
            InitializeComponent();

            // Ordinal sorting gives the toolbars the same order on every run, whatever order the
            // file system lists the files in.
            string[] files = Directory.GetFiles(AppDomain.CurrentDomain.BaseDirectory, "*.dll");
            Array.Sort(files, StringComparer.Ordinal);
            foreach (string file in files)
                LoadToolbars(Assembly.LoadFrom(file));

            // The view is docked last, so it fills what the toolbars leave.
            __imgControl.BringToFront();
        }

        public RSIMGControl.control.IMGControl imgControl { get { return __imgControl; } }

        private void LoadToolbars(Assembly assembly)
        {
            Type[] types;
            try
            {
                types = assembly.GetTypes();
            }
            catch (ReflectionTypeLoadException ex)
            {
                // When some types fail to load, the loadable ones still come back in ex.Types with
                // null in place of the rest, which the loop below skips.
                types = ex.Types;
            }

            foreach (Type type in types)
            {
                if (type == null || type.IsAbstract || !typeof(IToolBarDef).IsAssignableFrom(type))
                    continue;

                // Passing true lets a non-public parameterless constructor be used.
                IToolBarDef toolBarDef = (IToolBarDef)Activator.CreateInstance(type, true);
                ToolStrip toolStrip = new ToolStrip();
                toolStrip.Name = toolBarDef.Name;
                toolStrip.Text = toolBarDef.Caption;

                for (int pos = 0; pos < toolBarDef.ItemCount; pos++)
                {
                    ItemDef itemDef = new ItemDef();
                    toolBarDef.GetItemInfo(pos, itemDef);

                    // The command type is looked up in the toolbar's own assembly; with
                    // throwOnError true an ID naming no type there throws out of the constructor.
                    ICommand command = (ICommand)Activator.CreateInstance(assembly.GetType(itemDef.ID, true), true);
                    command.OnCreate(this);

                    ToolStripButton button = new ToolStripButton(command.Caption, command.BitMap);
                    button.Name = command.Name;
                    button.ToolTipText = command.Tooltip;
                    button.Enabled = command.Enabled;
                    button.Tag = command;
                    // command is declared inside the loop, so each delegate captures its own
                    // button's command.
                    button.Click += delegate { RunCommand(command); };
                    toolStrip.Items.Add(button);
                }
                this.Controls.Add(toolStrip);
                // Brought to the front so that it docks below the toolbars added before it.
                toolStrip.BringToFront();
            }
        }

        private void RunCommand(ICommand command)
        {
            try
            {
                command.OnClick();
            }
            catch (Exception ex)
            {
                AppLog.log.Error(command.Caption + " failed. " + ex.Message, ex);
                MessageBox.Show(ex.Message, command.Caption, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void InitializeComponent()
        {
            this.__imgControl = new RSIMGControl.control.IMGControl();
            this.SuspendLayout();
            this.__imgControl.Dock = DockStyle.Fill;
            this.__imgControl.Name = "imgControl";
            this.ClientSize = new System.Drawing.Size(900, 650);
            this.Controls.Add(this.__imgControl);
            this.Name = "MainFrm";
            this.Text = "PRINORIA remote sensing image classification";
            this.ResumeLayout(false);
        }
    }
}
