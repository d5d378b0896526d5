/*
 * Checks signing through FormSign, using the session that FormConfig activated, and checks
 * verification through Cades.verificar and FormVerificar. Each test gets a fresh temporary folder
 * holding a small doc.pdf, and Dispose removes the folder.
 */
using System;
using System.IO;
using System.Security.Cryptography;
using System.Security.Cryptography.Pkcs;
using System.Security.Cryptography.X509Certificates;
using System.Windows.Forms;
using WelleTro;
using Xunit;

namespace CylaVik.Tests
{
    /// <summary>
    /// Jobs 5 and 6: "CylaVik.exe &lt;file&gt; sign" (FormSign) and "verify" (Cades.verificar,
    /// FormVerificar).
    /// </summary>
    public class FirmaTests : IDisposable
    {
        private readonly string documento;

        public FirmaTests()
        {
            Sesion.Reiniciar();
            string carpeta = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());
            Directory.CreateDirectory(carpeta);
            documento = Path.Combine(carpeta, "doc.pdf");
            File.WriteAllText(documento, "%PDF-1.4 contrato");
        }

        public void Dispose()
        {
            Directory.Delete(Path.GetDirectoryName(documento), true);
            Sesion.Reiniciar();
        }

        private static string Firmar(string ruta)
        {
            // Builds the form for the file, presses its sign button and returns the status label;
            // the form is disposed before the next call.
            using (FormSign formulario = new FormSign(ruta))
            {
                Sesion.Clic(Sesion.Campo<Button>(formulario, "buttonFirmar"));
                return Sesion.Campo<Label>(formulario, "labelMensaje").Text;
            }
        }

        [Fact]
        public void FirmaConElCertificadoActivoYLaExtensionConfigurada()
        {
            using (FormConfig f = Sesion.Abrir())
            {
                Sesion.Activar(f, "anatorres", "Clave2024");

                // By default the signed copy replaces the extension, so doc.pdf gives doc.p7z;
                // with the original extension kept, as below, it becomes doc.pdf.p7s.
                string destino = Path.ChangeExtension(documento, ".p7z");
                Assert.Equal("Documento firmado: " + destino, Firmar(documento));
                SignedCms firmado = Cades.verificar(destino);
                Assert.Contains("E=ana.torres@correo.example", firmado.SignerInfos[0].Certificate.Subject);
                // The signed file carries the document itself, byte for byte.
                Assert.Equal(File.ReadAllBytes(documento), firmado.ContentInfo.Content);

                // Settings: keep the original extension, .p7s.
                Sesion.Clic(f, "pictureBox_radio_1_off");
                Sesion.Clic(f, "pBox_radio_2_b_off");
                Assert.Equal("Documento firmado: " + documento + ".p7s", Firmar(documento));

                Sesion.Clic(f, "pictureBox41");
                Sesion.Clic(f, "label36");
                Assert.Equal("Los servicios de firmado no se encuentran activos.", Firmar(documento));
            }
        }

        [Fact]
        public void VerificaLosFirmantesYRechazaUnArchivoAlteradoONoCms()
        {
            // Signs directly with a user key file that the service wrote into its state folder,
            // without going through the app.
            X509Certificate2 certificado = new X509Certificate2(Path.Combine(Sesion.Estado, "users", "anarep.pfx"), "cylavik");
            SignedCms cms = new SignedCms(new ContentInfo(File.ReadAllBytes(documento)), false);
            CmsSigner firmante = new CmsSigner(certificado);
            firmante.SignedAttributes.Add(new Pkcs9SigningTime());
            cms.ComputeSignature(firmante);
            byte[] firmado = cms.Encode();
            string ruta = documento + ".p7z";
            File.WriteAllBytes(ruta, firmado);

            using (FormVerificar formulario = new FormVerificar(Cades.verificar(ruta), ruta))
            {
                Assert.Contains("Firmante: Ana Torres", formulario.textBoxFirmantes.Text);
                Assert.Contains("Emisor: " + certificado.GetNameInfo(X509NameType.SimpleName, true), formulario.textBoxFirmantes.Text);
            }

            // Code page 28591 maps each byte to one character, so the string index is the byte
            // offset of the embedded content. Flipping bit 0x20 turns its "c" into "C", which
            // breaks the signature.
            int posicion = System.Text.Encoding.GetEncoding(28591).GetString(firmado).IndexOf("contrato");
            firmado[posicion] ^= 0x20;
            File.WriteAllBytes(ruta, firmado);
            Assert.ThrowsAny<CryptographicException>(() => Cades.verificar(ruta));
            // A plain file that is not CMS must fail the same way.
            Assert.ThrowsAny<CryptographicException>(() => Cades.verificar(documento));
        }
    }
}
