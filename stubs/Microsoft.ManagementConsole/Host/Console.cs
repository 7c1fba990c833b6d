// Stand-in for the management console (mmc.exe), which is not to be had here: it loads a snap-in
// assembly, creates the class marked with SnapInSettings, and shows the root node's default form
// view in a window titled with the node's name.
using System;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;

namespace Microsoft.ManagementConsole
{
    public static class ManagementConsoleHost
    {
        [STAThread]
        public static void Main(string[] args)
        {
            SnapIn snapIn;
            FormView view = Load(Assembly.LoadFrom(args[0]), out snapIn);
            var window = new Form { Text = snapIn.RootNode.DisplayName, AutoSize = true };
            view.Control.Dock = DockStyle.Fill;
            window.Controls.Add(view.Control);
            Application.Run(window);
        }

        /// <summary>Creates the snap-in, then its default view and that view's control, initialized as the console does.</summary>
        public static FormView Load(Assembly assembly, out SnapIn snapIn)
        {
            Type type = assembly.GetTypes().First(t => t.IsDefined(typeof(SnapInSettingsAttribute), false));
            snapIn = (SnapIn)Activator.CreateInstance(type);
            ViewDescriptionCollection descriptions = snapIn.RootNode.ViewDescriptions;
            FormViewDescription description = descriptions[descriptions.DefaultIndex];
            var view = (FormView)Activator.CreateInstance(description.ViewType, true);
            view.Control = (Control)Activator.CreateInstance(description.ControlType);
            ((IFormViewControl)view.Control).Initialize(view);
            view.Initialize();
            return view;
        }
    }
}
