/*
 * Creates the client's Main object, then runs a message loop without a main form.
 */
using System;
using System.Windows.Forms;

namespace HIDRNG.Client
{
    static class Program
    {
        [STAThread]
        static void Main()
        {
            new Main();
            Application.Run();
        }
    }
}
