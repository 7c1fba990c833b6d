using Microsoft.ManagementConsole;
using System.ComponentModel;

namespace AllaRia
{
  /// <summary>
  /// Class used with InstallUtil to install the snap-in.
  /// </summary>
  /// 
  /// <remarks>
  /// The RunInstallerAttribute attribute must be set to true in order for the
  /// InstallUtil tool to recognize that this is an installer class.
  /// </remarks>
  [RunInstaller(true)]
  public class InstallUtilSupport : SnapInInstaller
  {
  }
}
