using System;
using System.Windows.Forms;

namespace Atenea
{
    static class Program
    {
        /// <summary>
        /// Windows Forms, and the embedded browser with it, need a single-threaded apartment.
        /// </summary>
        [STAThread]
        static void Main()
        {
            Application.Run(new MDIParent1());
        }
    }
}
