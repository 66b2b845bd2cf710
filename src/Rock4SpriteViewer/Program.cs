/*
 * Runs Form1 with visual styles enabled and exposes the program directory and display name as
 * static values.
 */
using System;
using System.Windows.Forms;
using System.Reflection;
using System.IO;

namespace Rock4SpriteViewer
{
    static class Program
    {
        /// <summary>
        /// Ends in a backslash so a file name can be appended directly.
        /// </summary>
        static public readonly string ExecDirectoryPath = System.IO.Path.GetDirectoryName(Assembly.GetEntryAssembly().Location) + @"\";
        static public readonly string AppName = "ROCKMAN 4 Sprite Viewer";

        /// <summary>
        /// アプリケーションのメイン エントリ ポイントです。
        /// </summary>
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new Form1());
        }
    }
}
