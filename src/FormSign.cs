/*
 * Signs the whole document with the active certificate when the button is clicked, writes the
 * result beside the document and shows either the written path or the error message. firmar finds
 * the certificate, derives the destination name from the user's Env settings, then encodes a CMS
 * message that carries the document and a signing time.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Security.Cryptography.Pkcs;
using System.Security.Cryptography.X509Certificates;
using System.Windows.Forms;
using CylaVik.conf;
using IniParser.Model;
using WelleTro;

namespace CylaVik
{
    /// <summary>
    /// Firma un documento con el certificado activo (CMS/CAdES con el documento adjunto). Se abre
    /// con "CylaVik.exe &lt;archivo&gt; sign".
    /// </summary>
    public class FormSign : Form
    {
        private string ruta;
        private Label labelMensaje;
        private Button buttonFirmar;

        public FormSign(string ruta)
        {
            this.ruta = ruta;
            this.Text = "CylaVik - Firmar";
            this.Size = new Size(420, 200);
            this.StartPosition = FormStartPosition.CenterScreen;

            labelMensaje = new Label();
            labelMensaje.Location = new Point(12, 12);
            labelMensaje.Size = new Size(380, 90);
            labelMensaje.Text = "Documento: " + ruta;

            buttonFirmar = new Button();
            buttonFirmar.Location = new Point(12, 110);
            buttonFirmar.Size = new Size(120, 30);
            buttonFirmar.Text = "Firmar";
            buttonFirmar.BackColor = Color.FromArgb(229, 82, 0);
            buttonFirmar.ForeColor = Color.White;
            buttonFirmar.Click += new EventHandler(buttonFirmar_Click);

            this.Controls.Add(labelMensaje);
            this.Controls.Add(buttonFirmar);
        }

        private void buttonFirmar_Click(object sender, EventArgs e)
        {
            try
            {
                labelMensaje.Text = "Documento firmado: " + firmar();
                // Disabled after a success, so a second click cannot sign again and overwrite the
                // same destination file.
                buttonFirmar.Enabled = false;
            }
            catch (Exception ex)
            {
                // Every failure ends up here and replaces the document text for the user,
                // including the missing-certificate message that firmar throws.
                Trace.WriteLine("Error(FormSign.firmar): " + ex.Message);
                labelMensaje.Text = ex.Message;
            }
        }

        /// <summary>
        /// Escribe el documento firmado con la extensión de la configuración del usuario
        /// (Env.extension): después del nombre completo si Env.extensionoriginal es "1", en lugar
        /// de la extensión del archivo en otro caso. Devuelve la ruta escrita.
        /// </summary>
        public string firmar()
        {
            X509Certificate2 certificado = Certificate.buscarCertificadoActivo();
            if (certificado == null)
            {
                throw new Exception("Los servicios de firmado no se encuentran activos.");
            }
            IniData config = Globals.loadConfig(Globals.userDefault);
            string extension = config["Env"]["extension"];
            // For ruta "C:\docs\a.pdf" and extension ".p7s" this gives "C:\docs\a.p7s"; with
            // extensionoriginal "1" the next line gives "C:\docs\a.pdf.p7s" instead.
            string destino = Path.ChangeExtension(ruta, extension);
            if (config["Env"]["extensionoriginal"] == "1")
            {
                destino = ruta + extension;
            }

            // detached is false, so Encode puts the document bytes inside the signature file and a
            // verifier needs no other file.
            SignedCms signedCms = new SignedCms(new ContentInfo(File.ReadAllBytes(ruta)), false);
            CmsSigner firmante = new CmsSigner(certificado);
            // The signing time goes into the signed attributes, where FormVerificar looks for it;
            // without it that form would show an empty signing date.
            firmante.SignedAttributes.Add(new Pkcs9SigningTime());
            signedCms.ComputeSignature(firmante);
            File.WriteAllBytes(destino, signedCms.Encode());
            return destino;
        }
    }
}
