/*
 * An MMC form view that refreshes its hosted ProcControl once the view initializes, plus constants
 * holding the snap-in's display name and version string.
 */
using System.Windows.Forms;
using MMC = Microsoft.ManagementConsole;
using Microsoft.Win32;


namespace AllaRia
{
    // View
    internal class SelectionFormView : MMC.FormView
    {
        ProcControl selectionControl;

        public SelectionFormView()
        {
            // Do nothing.
        }

        protected override void OnInitialize(MMC.AsyncStatus status)
        {
            base.OnInitialize(status);

            // The hosted control must be a ProcControl, or this cast throws InvalidCastException.
            selectionControl = (ProcControl)this.Control;
            selectionControl.Refresh();
        }
    }
    public static class AllaRiaConst
    {
        public const string VELRITO_SNAPIN_APPNAME = "ロジテックツール";
        /// <summary>
        /// The version is kept as text, not as a number.
        /// </summary>
        public const string VELRITO_SNAPIN_VERSTR = "4.72";

    }
}
