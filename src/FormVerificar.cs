/*
 * Lists, in a read-only text window, each signer of an already checked CMS message with its
 * subject name, issuer name and signing time. Nothing here checks the signature: the "Firma
 * valida." line is always written, so the form should only be built after the check succeeds.
 */
using System.Drawing;
using System.Security.Cryptography;
using System.Security.Cryptography.Pkcs;
using System.Security.Cryptography.X509Certificates;
using System.Windows.Forms;

namespace CylaVik
{
    /// <summary>
    /// Muestra los firmantes de un documento verificado por Cades.verificar. Se abre con
    /// "CylaVik.exe &lt;archivo&gt; verify".
    /// </summary>
    public class FormVerificar : Form
    {
        public TextBox textBoxFirmantes;

        public FormVerificar(SignedCms signedCms, string ruta)
        {
            this.Text = "CylaVik - Verificar firma";
            this.Size = new Size(520, 320);
            this.StartPosition = FormStartPosition.CenterScreen;

            textBoxFirmantes = new TextBox();
            textBoxFirmantes.Multiline = true;
            textBoxFirmantes.ReadOnly = true;
            textBoxFirmantes.ScrollBars = ScrollBars.Vertical;
            textBoxFirmantes.Dock = DockStyle.Fill;
            textBoxFirmantes.Text = "Documento: " + ruta + "\r\nFirma valida.\r\n";

            foreach (SignerInfo firmante in signedCms.SignerInfos)
            {
                // Stays empty when a signer carries no signing-time attribute; FormSign always
                // adds one.
                string fecha = "";
                foreach (CryptographicAttributeObject atributo in firmante.SignedAttributes)
                {
                    // Only the first value of each attribute is examined.
                    if (atributo.Values[0] is Pkcs9SigningTime)
                    {
                        fecha = ((Pkcs9SigningTime)atributo.Values[0]).SigningTime.ToLocalTime().ToString();
                    }
                }
                // GetNameInfo with false reads the certificate's subject and with true its issuer,
                // both as the simple name.
                textBoxFirmantes.Text += "\r\nFirmante: " + firmante.Certificate.GetNameInfo(X509NameType.SimpleName, false)
                    + "\r\nEmisor: " + firmante.Certificate.GetNameInfo(X509NameType.SimpleName, true)
                    + "\r\nFecha de firma: " + fecha + "\r\n";
            }

            this.Controls.Add(textBoxFirmantes);
        }
    }
}
