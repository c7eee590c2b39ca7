using System;
using System.Windows.Forms;
using PelraVio;

namespace Examples
{
    /// <summary>
    /// Asks for a net name, starting from the one given on the command line, and prints the
    /// dialog's result and the name it holds afterwards.
    /// </summary>
    internal static class Program
    {
        [STAThread]
        private static void Main(string[] args)
        {
            using (TALRERELNetNameForm dialog = new TALRERELNetNameForm(args.Length > 0 ? args[0] : ""))
            {
                DialogResult result = dialog.ShowDialog();
                Console.WriteLine("{0}: {1}", result, dialog.NetName);
            }
        }
    }
}
