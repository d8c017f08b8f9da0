using System;
using System.Runtime.CompilerServices;
using System.Windows.Forms;

[assembly: InternalsVisibleTo("Tests")]

namespace IOTClient
{
    static class Program
    {
        [STAThread]
        static void Main()
        {
            Application.Run(new ClientForm());
        }
    }
}
