using System;
using System.Linq;
using System.Windows.Forms;

namespace solviBex
{
    /// <summary>
    /// The print driver's part: it shows UploadFileDialog for one print job with the document
    /// name, the user and the copies, and writes what the user chose to standard output.
    /// </summary>
    static class Program
    {
        [STAThread]
        static void Main(string[] args)
        {
            Application.EnableVisualStyles();
            using (UploadFileDialog dialog = new UploadFileDialog(args.ElementAtOrDefault(0), args.ElementAtOrDefault(1), args.ElementAtOrDefault(2)))
            {
                if (dialog.ShowDialog() == DialogResult.OK)
                {
                    Console.WriteLine("NumberCopiesValue=" + dialog.NumberCopiesValue);
                    Console.WriteLine("FileNameValue=" + dialog.FileNameValue);
                    Console.WriteLine("UsernameValue=" + dialog.UsernameValue);
                    Console.WriteLine("PasswordValue=" + dialog.PasswordValue);
                    Console.WriteLine("ColorValue=" + dialog.ColorValue);
                    Console.WriteLine("PagesValue=" + dialog.PagesValue);
                    Console.WriteLine("DuplexValue=" + dialog.DuplexValue);
                    Console.WriteLine("summaryMessage=" + dialog.summaryMessage);
                }
            }
        }
    }
}
