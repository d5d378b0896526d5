/*
 * Declares a private parameterless delegate type inside FormConfig and a namespace-level delegate
 * that takes a string reply.
 */
using CylaVik.conf;
using System.IO.Ports;
using System.Net.NetworkInformation;
using System.Windows.Forms;

namespace WelleTro
{
    public partial class FormConfig : Form
    {
        #region codigo cargar datos HID
        private delegate void DELEGATE();
        #endregion
    }

    public delegate void DelegateMessage(string Reply);
}
