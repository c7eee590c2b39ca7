/*
 * Starts a Windows Forms test program: visual styles are switched on before any window is made,
 * then one MyForm runs until it is closed.
 */
namespace talveVel.NETTestWindow.NETTestWindow
{
    internal static class Program
    {
        /// <summary>
        /// Starts the test window.
        /// </summary>
        [System.STAThread]
        private static void Main()
        {
            System.Windows.Forms.Application.EnableVisualStyles();
            System.Windows.Forms.Application.Run(new MyForm());
        }
    }
}
