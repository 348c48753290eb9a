/*
 * The window finds a setup.cfg in a folder the user picks, reads a model name from the file's
 * first 32 bytes, maps it to a display name and writes that name through RegistryManager under
 * DEVICE_INFO. btnOpen_Click calls SearchConfigFIle, which sets fPahtName to the found file or to
 * the folder. On failure btnOpen_Click then clears fPahtName and shows it in tbOpen. btnOK_Click
 * relies on fPahtName, so Open has to succeed first. While it is empty, OK only shows a prompt.
 */
using System;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Shapes;

using System.IO;
using System.Security.Cryptography;


namespace Lorvotro.BlackBox
{
    /// <summary>
    /// SetupPathWindow.xaml에 대한 상호 작용 논리
    /// </summary>
    public partial class SetupPathWindows : Window
    {
        #region Constructor

        /// <summary>
        /// Holds the path of the found setup.cfg, or is empty. btnOK_Click treats any non-empty
        /// value as a file it can open.
        /// </summary>
        string fPahtName = "";
        public string cfgFilePath;

        public SetupPathWindows()
        {
            InitializeComponent();
        }
        #endregion

        #region Button Click

        #region Open

        private void btnOpen_Click(object sender, RoutedEventArgs e)
        {
            System.Windows.Forms.DialogResult result;
            System.Windows.Forms.FolderBrowserDialog dlg = new System.Windows.Forms.FolderBrowserDialog();

            result = dlg.ShowDialog();

            if (result == System.Windows.Forms.DialogResult.OK)
            {
                
                // The trailing backslash lets SearchConfigFIle append "setup.cfg" directly. For
                // example, C:\sd becomes C:\sd\ and the file looked for is C:\sd\setup.cfg.
                int rtValue = SearchConfigFIle(dlg.SelectedPath.EndsWith("\\") ? dlg.SelectedPath : dlg.SelectedPath + "\\");
                if (rtValue == -1)
                {
                    fPahtName = "";
                    MessageBox.Show("Setup file을 찾을 수 없습니다!\n");
                }                
            }

            // This also runs after a cancelled dialog and shows the previous value again.
            this.tbOpen.Text = fPahtName;

        }

        #endregion

        #region Cancel
        private void btnCancel_Click(object sender, RoutedEventArgs e)
        {
            this.Close();
        }
        #endregion

        #region OK
        private void btnOK_Click(object sender, RoutedEventArgs e)
        {
            if (fPahtName.Length > 0)
            {
                byte[] btData;       // 파일에서 모델정보를 바이너리 형태로 저장하는 변수

                string bstrName, bstrResult;
                using (FileStream fs = new FileStream(fPahtName, FileMode.Open, FileAccess.Read))
                using (BinaryReader br = new BinaryReader(fs))
                {
                    // If the file is shorter, ReadBytes returns fewer than 32 bytes, and the
                    // decoding below works on whatever was read.
                    btData = br.ReadBytes(32);
                }
                // Only the trailing NUL padding is trimmed. Trailing spaces stay, so such a name
                // matches none of the cases below.
                bstrName = Encoding.Default.GetString(btData).TrimEnd('\0');


                // Lowercasing makes each comparison below ignore case. For example, "WinyCam
                // Alpha" padded with NULs becomes "winycam alpha" and maps to "WinyCam Alpha".
                // Each test compares the whole string, so "fx" and "fx+" stay distinct.
                bstrName = bstrName.ToLower();

                if (bstrName.CompareTo("winycam winner") == 0)
                {
                    bstrResult = "WinyCam Winner";
                }
                else if (bstrName.CompareTo("winycam alpha") == 0)
                {
                    bstrResult = "WinyCam Alpha";
                }
                else if (bstrName.CompareTo("winycam edge") == 0)
                {
                    bstrResult = "WinyCam EDGE";
                }
                else if (bstrName.CompareTo("winycam insight fhd") == 0)
                {
                    bstrResult = "WinyCam INSIGHT FHD";
                }
                else if (bstrName.CompareTo("winycam bravox") == 0)
                {
                    bstrResult = "WinyCam BRAVOx";
                }
                else if (bstrName.CompareTo("winycam insight m2") == 0)
                {
                    bstrResult = "WinyCam INSIGHT M2";
                }
                else if (bstrName.CompareTo("winycam insight fx") == 0)
                {
                    bstrResult = "WinyCam INSIGHT FX";
                }
                else if (bstrName.CompareTo("winycam insight fx+") == 0)
                {
                    bstrResult = "WinyCam INSIGHT FX+";
                }
                else
                {
                    // After this message an empty string is still written to the registry below.
                    bstrResult = "";
                    MessageBox.Show("해당되는 모델이 없으니, 직접 선택하시기 바랍니다.");
                }

                RegistryManager.WriteRegistry(RegistryManager.DEVICE_INFO, bstrResult);

                this.Close();
            }
            else
            {
                MessageBox.Show("경로를 입력하세요!");
            }           

        }
        #endregion
        #endregion


        #region Register registry
        private int SearchConfigFIle(string path)
        {
            int result = 0;
            // Only the chosen folder itself is listed, not its subfolders.
            string[] files = Directory.GetFiles(path);
            
            foreach (String file in files)
            {
                // The full path is matched ignoring case, as the file system does, so a file named
                // "Setup.cfg" or "SETUP.CFG" is found too.
                if (file.Equals(path + "setup.cfg", StringComparison.OrdinalIgnoreCase))
                {
                    fPahtName = file;
                    result = 1;
                    break;
                }
            }

            if (result < 1)
            {
                // On failure the folder path is stored, but btnOpen_Click clears it right away, so
                // btnOK_Click never receives a folder.
                fPahtName = path;
                return -1;
            }

            return result;
        }
        #endregion

        #region Etc
        private void lbTitle_MouseLeftButtonDown(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            // DragMove lets the user move the window by dragging the title label with the left
            // button held down.
            this.DragMove();
        }

        private void titleClose_Click(object sender, RoutedEventArgs e)
        {
            this.Close();
            
        }
        #endregion


       
    }
}
