// Stand-in for the MMC 3.0 SDK (Microsoft.ManagementConsole), which is not to be had here: only
// the members that AllaRia calls, and what the host beside it (Host/) needs to show a snap-in's
// default form view.
using System;
using System.Collections.ObjectModel;
using System.Configuration.Install;
using System.Runtime.CompilerServices;
using System.Windows.Forms;

[assembly: InternalsVisibleTo("mmc")]

namespace Microsoft.ManagementConsole
{
    [AttributeUsage(AttributeTargets.Class)]
    public sealed class SnapInSettingsAttribute : Attribute
    {
        /// <summary>
        /// The guid argument is dropped in this stub, unlike the SDK attribute, which keeps it as
        /// the identifier the snap-in is registered under.
        /// </summary>
        public SnapInSettingsAttribute(string guid)
        {
        }

        public string DisplayName { get; set; }
        public string Description { get; set; }
    }

    public abstract class SnapIn
    {
        public ScopeNode RootNode { get; set; }
    }

    public class ScopeNode
    {
        public ScopeNode()
        {
            ViewDescriptions = new ViewDescriptionCollection();
        }

        public string DisplayName { get; set; }
        public ViewDescriptionCollection ViewDescriptions { get; private set; }
    }

    public class ViewDescriptionCollection : Collection<FormViewDescription>
    {
        public int DefaultIndex { get; set; }
    }

    public class FormViewDescription
    {
        public string DisplayName { get; set; }
        public Type ControlType { get; set; }
        public Type ViewType { get; set; }
    }

    public class AsyncStatus
    {
    }

    public class ActionsPaneItemCollection : Collection<object>
    {
    }

    public class SelectionData
    {
        public SelectionData()
        {
            ActionsPaneItems = new ActionsPaneItemCollection();
        }

        public ActionsPaneItemCollection ActionsPaneItems { get; private set; }
    }

    public class FormView
    {
        public FormView()
        {
            SelectionData = new SelectionData();
        }

        public Control Control { get; internal set; }
        public SelectionData SelectionData { get; private set; }

        protected virtual void OnInitialize(AsyncStatus status)
        {
        }

        internal void Initialize()
        {
            OnInitialize(new AsyncStatus());
        }
    }

    public interface IFormViewControl
    {
        void Initialize(FormView view);
    }

    /// <summary>Registers a snap-in with the console; the console's own part.</summary>
    public class SnapInInstaller : Installer
    {
    }
}
