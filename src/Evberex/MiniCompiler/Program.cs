#region Using Directives
using System;
using System.Windows.Forms;
#endregion

namespace Evberex.MiniCompiler
{
    /// <summary>
    /// Provides the application entry point.
    /// </summary>
    sealed class Program
    {
        /// <summary>
        /// Invokes the new instance of MainForm() in order to run Mini Compiler in Windows Forms Context.
        /// </summary>
        [STAThread]
        static void Main(string[] args)
        {
            // Enable visual styles (Aero) for the Windows Forms Application.
            Application.EnableVisualStyles();

            // Suport older Windows Forms elements with Visual Stlyes enabled.
            Application.SetCompatibleTextRenderingDefault(false);

            // Run the main form.
            Application.Run(new MainForm());
        }
    }
}
