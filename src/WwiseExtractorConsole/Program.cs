/*
 * Runs one extraction from the console. The input and output folders come from two command-line
 * arguments, or else from folder dialogs. Three yes/no prompts then set the extraction options,
 * and the extractor's output and error lines are echoed to the console. On success the output
 * folder opens in Explorer.
 */
using System;
using WwiseExtractor;
using System.Diagnostics;
using System.Windows.Forms;

namespace WwiseExtractorConsole
{
    class Program
    {
        /// <summary>
        /// Windows Forms dialogs and message boxes are shown on this thread, which needs a
        /// single-threaded apartment.
        /// </summary>
        [STAThread]
        static void Main(string[] args)
        {
            Extractor extractor = new Extractor();
            
            // Only exactly two arguments skip the dialogs; one, three or none fall back to them.
            if (args.Length == 2)
            {
                extractor.InputFolder = args[0];
                extractor.OutputFolder = args[1];
            }
            else
            {
                OpenFolderDialog dialog = new OpenFolderDialog();
                dialog.DefaultFolder = Environment.GetFolderPath(Environment.SpecialFolder.MyComputer);
                dialog.Title = "Select Input Folder";

                // One dialog serves both picks with a new title, and cancelling either ends the
                // program before extraction.
                if (dialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                    extractor.InputFolder = dialog.Folder;
                else
                    return;

                dialog.Title = "Select Output Folder";
                if(dialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                    extractor.OutputFolder = dialog.Folder;
                else
                    return;
            }

            // Handlers are attached before Execute so lines raised during it are printed.
            extractor.OutputDataReceived += new DataReceivedEventHandler(Extractor_OutputDataReceived);
            extractor.ErrorDataReceived += new DataReceivedEventHandler(Extractor_ErrorDataReceived);

            bool exactExtraction = MessageBox.Show("Do you want to use exact extraction ? (Only extract .pck .bnk .wem)", "Options",
                MessageBoxButtons.YesNo, MessageBoxIcon.Asterisk) == System.Windows.Forms.DialogResult.Yes;

            bool quickExtraction = MessageBox.Show("Do you want to use quick extraction ? (Don't repair)", "Options",
                MessageBoxButtons.YesNo, MessageBoxIcon.Asterisk) == System.Windows.Forms.DialogResult.Yes;

            bool retainTempFile = MessageBox.Show("Do you want to retain temp file ?", "Options",
                MessageBoxButtons.YesNo, MessageBoxIcon.Asterisk) == System.Windows.Forms.DialogResult.Yes;

            Console.WriteLine("Begin extraction , Please wait !");
            // Explorer opens only when Execute returns true.
            if (extractor.Execute(exactExtraction , quickExtraction , retainTempFile))
            {
                Process.Start("explorer.exe", extractor.OutputFolder);
            }
            else
                Console.WriteLine("Invalid path or no file were extracted !");

            // Holds the console window open until a key is pressed.
            Console.ReadKey();
        }

        static void Extractor_OutputDataReceived(object sender, DataReceivedEventArgs e)
        {
            // Null or empty lines are skipped.
            if (!string.IsNullOrEmpty(e.Data))
                Console.WriteLine(e.Data);
        }

        static void Extractor_ErrorDataReceived(object sender, DataReceivedEventArgs e)
        {
            // Error lines are written to standard output, like normal output, not to
            // Console.Error.
            if (!string.IsNullOrEmpty(e.Data))
                Console.WriteLine(e.Data);
        }
    }
}
