using System;
using System.Diagnostics;
using System.Windows.Forms;

namespace ObroVik.OL
{
    /// <summary>
    /// Reports an error of a setup step: a Trace line, and a message box over owner.
    /// </summary>
    internal class OBDELIXExceptionManager
    {
        public static void DoError(Exception ex, IWin32Window owner, string source)
        {
            Trace.WriteLine(source + ": " + ex.Message);
            MessageBox.Show(owner, source + ": " + ex.Message, Consts.productFullName, MessageBoxButtons.OK, MessageBoxIcon.Error);
        }
    }
}
