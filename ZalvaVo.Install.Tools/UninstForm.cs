/*
 * Starts Internet Explorer with the first command-line argument as its arguments, returning at
 * once when there is none and ignoring any failure to launch.
 */
using System;
using System.Diagnostics;

namespace ZalvaVo.Install.Tools
{
    internal class UninstForm
    {
        [STAThread]
        static void Main(string[] args)
        {
            if (args.Length <= 0)
            {
                return;
            }
            try
            {
                ProcessStartInfo info = new ProcessStartInfo("IExplore.exe");
                info.WindowStyle = ProcessWindowStyle.Normal;
                // Only the first argument is passed on, and any later arguments are ignored.
                info.Arguments = args[0];
                info.CreateNoWindow = false;

                Process.Start(info);
            }
            catch (Exception)
            {
            }
        }
    }
}
