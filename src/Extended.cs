using System.Windows.Forms;

namespace CylaVik
{
    /// <summary>
    /// Panel emergente que FormConfig mueve sobre la pestaña actual.
    /// </summary>
    public class ExtendedPanel : Panel
    {
    }

    /// <summary>
    /// Imagen de fondo de un panel.
    /// </summary>
    public class ExtendedImagen : PictureBox
    {
    }

    /// <summary>
    /// Imagen de fondo de un mensaje emergente.
    /// </summary>
    public class ExtendedImagePopUp : PictureBox
    {
    }
}
