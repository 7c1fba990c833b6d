using Microsoft.ManagementConsole;
using Microsoft.Win32;

namespace AllaRia
{
  /// <summary>
  /// This GUID identifies the snap-in registration.
  /// </summary>
  [SnapInSettings("{9300BBEE-CECF-4e7e-909B-FC25DFD30BBE}",
    DisplayName = AllaRiaConst.VELRITO_SNAPIN_APPNAME,
    Description = "NAS製品をご活用頂くための機能をまとめたツールです。")]
  public class MySnapIn : SnapIn
  {
    public MySnapIn()
    {
      string snapinName = AllaRiaConst.VELRITO_SNAPIN_APPNAME;
      RegistryKey regKey = Registry.LocalMachine;
      // OpenSubKey returns null when the key is absent, so the built-in name stays; the path names
      // the 32-bit registry view directly.
      regKey = regKey.OpenSubKey("SOFTWARE\\Wow6432Node\\Velrito\\Applications\\VelritoNas\\OEMSETTINGS");
      if (regKey != null)
      {
        // The cast throws if the value exists but is not a string; a missing value falls back to
        // the default.
        snapinName = (string)regKey.GetValue("VelritoToolName", AllaRiaConst.VELRITO_SNAPIN_APPNAME);
        regKey.Close();
      }
      // Add a root node to the SnapIn.
      RootNode = new ScopeNode();
      RootNode.DisplayName = snapinName;
      // Create a FormViewDescription.
      FormViewDescription formView = new FormViewDescription();
      // Specify the UserControl to display for the selection page's welcome view.
      formView.ControlType = typeof(ProcControl);
      // Specify that the default selection page view will be shown when the node is selected.
      formView.ViewType = typeof(SelectionFormView);
      // Specify a custom display string, overriding the default value defined by SelectionFormView.
      formView.DisplayName = snapinName;
      // Add the view to the node.
      RootNode.ViewDescriptions.Add(formView);
      // Setup the node to use our custom view.
      RootNode.ViewDescriptions.DefaultIndex = 0;

    }
  }
}
