/*
 * The window remuxes a recording into an .mp4 beside it by running ffmpeg. btnOpen_Click stores
 * the chosen path in fileName, and btnRecovery_Click builds the output path from it, starts
 * ffmpeg.exe and blocks until the process ends.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Shapes;
using Microsoft.Win32;
using System.IO;
using System.Diagnostics;

namespace Lorvotro.BlackBox
{
    /// <summary>
    /// RecoveryWindow.xaml에 대한 상호 작용 논리
    /// </summary>
    public partial class RecoveryWindow : Window
    {
        public RecoveryWindow()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Set only when the dialog returns true, so a cancelled dialog keeps the previous choice.
        /// </summary>
        private string fileName;

        private void btnOpen_Click(object sender, RoutedEventArgs e)
        {
            OpenFileDialog openFileDialog = new OpenFileDialog();

            Nullable<bool> result = openFileDialog.ShowDialog();
            if (result == true)
            {
                this.tbFilePath.Text = openFileDialog.FileName;
                fileName = openFileDialog.FileName;
            }
        }

        private void btnRecovery_Click(object sender, RoutedEventArgs e)
        {
            String outFileName;
            string dir, fileNameWithoutExt;
            
            // Nothing is converted until a file has been chosen with Open.
            if (fileName == null)
            {
                return;
            }

            dir = System.IO.Path.GetDirectoryName(fileName);
            fileNameWithoutExt = System.IO.Path.GetFileNameWithoutExtension(fileName);
            // Example: C:\rec\clip.h264 becomes C:\rec\clip.mp4.
            outFileName = dir + "\\" + fileNameWithoutExt + ".mp4";

            // The paths are quoted so that spaces survive, -vcodec copy keeps the video stream
            // without re-encoding, and -r 30 sets the output frame rate.
            String ffmpegCommand = "-i \"" + fileName + "\" -r 30 -vcodec copy \"" + outFileName + "\"";

            ProcessStartInfo pi = new ProcessStartInfo();
            pi.RedirectStandardOutput = true;
            pi.RedirectStandardError = true;
            pi.FileName = "ffmpeg.exe";
            pi.Arguments = ffmpegCommand;
            pi.UseShellExecute = false;
            pi.RedirectStandardInput = true;

            Process p = new Process();
            p.StartInfo = pi;
            p.Start();
            p.StandardInput.Close();
            // ffmpeg logs to stderr, and reading it asynchronously keeps that pipe from filling
            // while stdout is read synchronously below.
            p.BeginErrorReadLine();


            // Blocks until ffmpeg closes stdout, which normally happens when it exits.
            p.StandardOutput.ReadToEnd();
            // Waiting also lets the stderr drain finish before the handles are released.
            p.WaitForExit();
            p.Close();

        }
    }
}
