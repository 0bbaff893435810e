/*
 * Starts the program by running the EvdaRio window on an STA thread.
 */
using System;
using System.Windows.Forms;

namespace EvdaRio{
    static class Program{
        [STAThread]
        static void Main(){
            Application.Run(new EvdaRio());
        }
    }
}
