using System;
using System.Diagnostics;
using System.Runtime.InteropServices;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Interop;

namespace Lorvotro.BlackBox
{
    /// <summary>
    /// MainWindow.xaml에 대한 상호 작용 논리
    /// </summary>
    public partial class MainWindow : Window
    {
        private const int WM_DEVICECHANGE = 0x0219;
        private const int DBT_DEVICEREMOVECOMPLETE = 0x8004;
        private const int DBT_DEVTYP_VOLUME = 0x0002;

        [StructLayout(LayoutKind.Sequential)]
        private struct DEV_BROADCAST_VOLUME
        {
            public int dbcv_size;
            public int dbcv_devicetype;
            public int dbcv_reserved;
            public int dbcv_unitmask;
            public short dbcv_flags;
        }

        #region Constructor

        public MainWindow()
        {
            // The file list control reads the model from the settings key when it loads, so the
            // key is written on the first start.
            if (RegistryManager.ViewInfoRegiCheck() == false)
            {
                RegistryManager.SetViewerSave();
            }
            else
            {
                RegistryManager.ReadRegistryManager();
            }
            SetSavedLanguage();

            InitializeComponent();

            Topmost = RegistryManager.alwayTop;
        }

        /// <summary>
        /// App merges English. A saved language of the loose files in Language\ is merged over
        /// it, found by its STR_BB_COUNTRY name as the Setting dialog stores it.
        /// </summary>
        private void SetSavedLanguage()
        {
            BBLangRes.UserControl1 langRes = new BBLangRes.UserControl1();
            string[] strLang = new string[langRes.getLanguageCount()];
            langRes.getLanguage(ref strLang);

            for (int i = 1; i < strLang.Length; i++)
            {
                ResourceDictionary dic = new ResourceDictionary();
                dic.Source = new Uri("pack://siteoforigin:,,,/" + strLang[i], UriKind.RelativeOrAbsolute);
                if (RegistryManager.lanaguageSet.CompareTo(dic["STR_BB_COUNTRY"] as string) == 0)
                {
                    Application.Current.Resources.MergedDictionaries.Add(dic);
                    break;
                }
            }
        }
        #endregion

        #region Card removal

        protected override void OnSourceInitialized(EventArgs e)
        {
            base.OnSourceInitialized(e);
            HwndSource.FromHwnd(new WindowInteropHelper(this).Handle).AddHook(new HwndSourceHook(WndProc));
        }

        /// <summary>
        /// When a volume is removed, the list is cleared if its folder was on one of its drives.
        /// </summary>
        private IntPtr WndProc(IntPtr hwnd, int msg, IntPtr wParam, IntPtr lParam, ref bool handled)
        {
            if (msg == WM_DEVICECHANGE && wParam.ToInt32() == DBT_DEVICEREMOVECOMPLETE
                && Marshal.ReadInt32(lParam, 4) == DBT_DEVTYP_VOLUME)
            {
                DEV_BROADCAST_VOLUME volume = (DEV_BROADCAST_VOLUME)Marshal.PtrToStructure(lParam, typeof(DEV_BROADCAST_VOLUME));
                mapList.CheckDevice(volume.dbcv_unitmask);
            }
            return IntPtr.Zero;
        }
        #endregion

        #region Button Click

        private void btnSetupPath_Click(object sender, RoutedEventArgs e)
        {
            SetupPathWindows setupPathWindows = new SetupPathWindows();
            setupPathWindows.Owner = this;
            setupPathWindows.ShowDialog();
        }

        private void btnSetting_Click(object sender, RoutedEventArgs e)
        {
            ViewConfigWindow viewConfigWindow = new ViewConfigWindow();
            viewConfigWindow.FileListInit += new ViewConfigWindow.Control_FileListInit(mapList.fileListClean);
            viewConfigWindow.Owner = this;
            viewConfigWindow.ShowDialog();

            Topmost = RegistryManager.alwayTop;
        }

        private void btnRecovery_Click(object sender, RoutedEventArgs e)
        {
            RecoveryWindow recoveryWindow = new RecoveryWindow();
            recoveryWindow.Owner = this;
            recoveryWindow.ShowDialog();
        }
        #endregion

        #region File list events

        /// <summary>
        /// The project has no player of its own, so the row's file is handed to the system's
        /// player. playing_filename is the path that the Delete key refuses to delete.
        /// </summary>
        private void mapList_FilelistDoubleClick(ListView sender, int listViewNum)
        {
            string fileName = mapList.fileListNormal[sender.SelectedIndex].fullpath;
            mapList.playing_filename = fileName;
            Process.Start(fileName);
        }

        private void mapList_FilelistClick(ListView sender, int listViewNum)
        {
            // Clearing the list raises this with no selection.
            if (sender.SelectedIndex >= 0)
            {
                tbStatus.Text = mapList.fileListNormal[sender.SelectedIndex].fullpath;
            }
        }

        private void mapList_IndexSend(int index)
        {
            mapList.SetCurrentTabItemPosition(0, index);
        }

        private void mapList_SendConfigFileName(string strFileName)
        {
            tbStatus.Text = strFileName;
        }

        private void mapList_MapTabClick()
        {
        }

        private void mapList_ListTabClick()
        {
        }
        #endregion
    }
}
