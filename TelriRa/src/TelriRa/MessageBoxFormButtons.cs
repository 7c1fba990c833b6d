/*
 * Lists the button choices a message form can show, including showing none.
 */
using System.Windows.Forms;

namespace TelriRa
{
    public enum MessageBoxFormButtons
    {
        OK,
        Cancel,
        OKCancel,
        YesNo,
        NoButton
    }
}
