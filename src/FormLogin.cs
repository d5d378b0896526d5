using System.Drawing;
using System.Windows.Forms;

namespace CylaVik
{
    /// <summary>
    /// Pantalla de carga que Program muestra mientras se inicializa la configuración y se buscan
    /// actualizaciones.
    /// </summary>
    public class FormLogin : Form
    {
        public FormLogin()
        {
            this.FormBorderStyle = FormBorderStyle.None;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Size = new Size(300, 120);
            this.BackColor = Color.FromArgb(229, 82, 0);
            this.ShowInTaskbar = false;
            Label label = new Label();
            label.Text = "CylaVik\nCargando...";
            label.ForeColor = Color.White;
            label.TextAlign = ContentAlignment.MiddleCenter;
            label.Dock = DockStyle.Fill;
            this.Controls.Add(label);
        }

        /// <summary>
        /// Program la muestra antes de iniciar el ciclo de mensajes, así que se pinta al hacerse
        /// visible.
        /// </summary>
        protected override void OnVisibleChanged(System.EventArgs e)
        {
            base.OnVisibleChanged(e);
            if (this.Visible)
            {
                this.Refresh();
            }
        }
    }
}
