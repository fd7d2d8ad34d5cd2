// Stand-in for the CAD host: it calls RunDialog as the host does, and nothing more.
using System;
using Autodesk.RenreDex.AstNecessaryViewsConfig;

namespace Host
{
    static class Program
    {
        [STAThread]
        static void Main()
        {
            IAstNecessaryViewsConfigStart start = new AstNecessaryViewsConfigStart();
            start.RunDialog(IntPtr.Zero);
        }
    }
}
