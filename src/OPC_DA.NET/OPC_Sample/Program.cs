/*
 * Runs frm_opc_sample as the main form of a Windows Forms application.
 */
using System;
using System.Windows.Forms;

namespace OPC_Conector_Sample
{
    static class Program
    {
        [STAThread]
        static void Main()
        {
            Application.Run(new frm_opc_sample());
        }
    }
}
