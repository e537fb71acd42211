/*
 * Runs the WBClient form as the application's main window until it closes.
 */
namespace LorviLia.Client
{
    using System;
    using System.Windows.Forms;

    internal static class Program
    {
        [MTAThread]
        private static void Main()
        {
            Application.Run(new WBClient());
        }
    }
}
