using System.Threading;
using System.Windows.Forms;
using talveVel;

namespace Examples
{
    /// <summary>
    /// Does the CAD host's part for the catalogue palette: creates it and shows it, until its
    /// window is closed.
    /// </summary>
    internal static class Program
    {
        [System.STAThread]
        private static void Main()
        {
            using (CLordaLiaPaletteSetCLR palette = new CLordaLiaPaletteSetCLR())
            {
                palette.Show();
                while (palette.IsVisible())
                {
                    Application.DoEvents();
                    Thread.Sleep(10);
                }
            }
        }
    }
}
