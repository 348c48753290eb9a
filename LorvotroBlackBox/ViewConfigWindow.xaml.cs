/*
 * Settings window for the black-box viewer, backed by the static fields of RegistryManager. On
 * Loaded it fills the device list, reads saved values with ReadRegistryManager if
 * ViewInfoRegiCheck passes, and copies them into radio buttons, sliders, indicator images,
 * checkboxes and labels. It also builds the language list. Each control handler writes its change
 * straight back to RegistryManager, so the shared fields always hold the edited state. OK persists
 * it with SetViewerSave and first raises FileListInit when the model name differs from the one
 * recorded at load. Cancel and the title-bar close only close the window; values already written
 * by handlers stay in RegistryManager.
 */
using System;
using System.Collections.Generic;

using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Shapes;

// 달력 컨트롤 사용
using System.Windows.Controls.Primitives;
//폴더 탐색기 사용
using System.Windows.Forms;
using System.Runtime.Serialization.Formatters.Binary;
using System.Xml.Serialization;
using System.IO;
using System.Windows.Threading;

using System.Reflection;
using BBLangRes;

namespace Lorvotro.BlackBox
{
    /// <summary>
    /// ViewConfigWindow.xaml에 대한 상호 작용 논리
    /// </summary>
    /// 
    public partial class ViewConfigWindow : Window
    {
        /// <summary>
        /// Supplies the language count and the resource-dictionary names read in the Loaded
        /// handler.
        /// </summary>
        private BBLangRes.UserControl1 langRes;
        /// <summary>
        /// Resource names indexed in step with cbbLangSet items. Entry 0 comes from the BBLangRes
        /// assembly and later entries are files at the site of origin. It stays null until the
        /// Loaded handler runs, and every lookup by combo index depends on it.
        /// </summary>
        private string[] strLang;
        /// <summary>
        /// Number of entries in strLang, taken from langRes.getLanguageCount before the array is
        /// allocated.
        /// </summary>
        private int langCount;
        /// <summary>
        /// This holds the model name from when the window opened.
        /// </summary>
        private string modelNameOld = RegistryManager.Model_Name;

        // 캡쳐 폴더정보 보내기
        #region "Delegate - 캡쳐폴더지정"
        public delegate void Control_CapturePathSet(string str);
        /// <summary>
        /// Delegate and event for passing a capture folder path to a listener.
        /// </summary>
        public event Control_CapturePathSet CapturePathSet;
        #endregion

        #region "Delegate - File List Clear"
        /// <summary>
        /// Raised by btnOK_Click when the selected model changed while the window was open.
        /// </summary>
        public delegate void Control_FileListInit();
        public event Control_FileListInit FileListInit;
        #endregion

        /// <summary>
        /// Creates the language resource helper and defers all control setup to the Loaded event,
        /// so named controls and resources exist before they are read.
        /// </summary>
        public ViewConfigWindow()
        {
            InitializeComponent();

            langRes = new BBLangRes.UserControl1();

            Loaded += new RoutedEventHandler(ViewConfigWindow_Loaded);


        }

        /// <summary>
        /// Resets every RegistryManager setting to its built-in value: capture folder Jpeg beside
        /// the running assembly, English, channel 2, all flips off, contrast and chroma 65500,
        /// volume 100. It then calls ViewConfigWindowSet so the controls show the reset values.
        /// Nothing is saved until OK.
        /// </summary>
        void ViewConfigWindow_DefaultSet() {
            // Location is the full path of this executable, so GetDirectoryName yields its folder;
            // for example C:\App\Viewer.exe gives C:\App\Jpeg as the capture path.
            string strFilePath = System.Reflection.Assembly.GetExecutingAssembly().Location;
            string strFolderPath = System.IO.Path.GetDirectoryName(strFilePath);

            RegistryManager.Model_Name = ModelInfoManager.modelInfo[0];
            RegistryManager.CapturePath = strFolderPath + "\\Jpeg";
            RegistryManager.lanaguageSet = "English";
            RegistryManager.startChannel = 2;
            RegistryManager.autoReverse = false;
            RegistryManager.alwayTop = false;
            RegistryManager.frontVer = false;
            RegistryManager.frontHor = false;
            RegistryManager.rearVer = false;
            RegistryManager.rearHor = false;
            RegistryManager.brightness_s = 0;
            RegistryManager.contrast_s = 65500;
            RegistryManager.chroma_s = 65500;
            RegistryManager.speed_s = 0;
            RegistryManager.volume_s = 100;
            RegistryManager.viewerVer = "Rights reserved Ver2.0";
            RegistryManager.dllVer = "Ver2.0.0";
            //os정보
            RegistryManager.osInfo = System.Environment.OSVersion.VersionString;

            // Refreshes the controls from the values just reset. This uses strLang, so it relies
            // on the Loaded handler having already run.
            ViewConfigWindowSet();

        }

        /// <summary>
        /// Copies the current RegistryManager values into the controls; btnInit_Click reaches it
        /// through ViewConfigWindow_DefaultSet. Setting the radio buttons' IsChecked raises their
        /// Checked events, which may write the same values back.
        /// </summary>
        void ViewConfigWindowSet()
        {
            //캡쳐 경로를 표시한다.
            lbCaptureFoder.Content = RegistryManager.CapturePath;

            // 시작 채널
            if (RegistryManager.startChannel == 1)
            {
                radoch1_Button.IsChecked = true;
            }
            else
            {
                radoch2_Button.IsChecked = true;
            }

            // 자동 반전 여부
            if (RegistryManager.autoReverse == true)
            {
                radoAuto1_Button.IsChecked = true;
            }
            else
            {
                radoAuto2_Button.IsChecked = true;
            }

            // 항상 최상위 사용여부
            if (RegistryManager.alwayTop == true)
            {
                radoAppTop1_Button.IsChecked = true;
            }
            else
            {
                radoAppTop2_Button.IsChecked = true;
            }

            // 영상 설정값 조정
            BrightnessSlider.Value = RegistryManager.brightness_s;
            // Brightness is offset by 65500 before scaling, so a value of -65500 maps to fraction
            // 0 and 65500 maps to 1. The other sliders are scaled from zero.
            double nowValue = BrightnessSlider.Value + 65500;

            // Fraction of the bar to show; a brightness of 0 gives 65500 / 131000 = 0.5.
            double imgValue = nowValue / 131000;
            // The right margin hides the unfilled part of the image. With a width of 200 and a
            // fraction of 0.5, the margin is 200 - 100 = 100. A fraction of 1 gives margin 0, a
            // full bar.
            int imgMarginChange = (int)(imgBr.Width - imgBr.Width * imgValue);
            imgBr.Margin = new Thickness(0, 0, imgMarginChange, 0);

            imgValue = 0;
            ContrastSlider.Value = RegistryManager.contrast_s;
            // Contrast is scaled without an offset; the default 65500 gives 0.5, or half the bar.
            imgValue = ContrastSlider.Value / 131000;
            imgMarginChange = (int)(imgCo.Width - imgCo.Width * imgValue);
            imgCo.Margin = new Thickness(0, 0, imgMarginChange, 0);

            imgValue = 0;
            ChromaSlider.Value = RegistryManager.chroma_s;
            imgValue = ChromaSlider.Value / 131000;
            imgMarginChange = (int)(imgCh.Width - imgCh.Width * imgValue);
            imgCh.Margin = new Thickness(0, 0, imgMarginChange, 0);


            imgValue = 0;
            SpeedSlider.Value = RegistryManager.speed_s;
            // Speed is scaled over 20, so a speed of 10 fills half the image.
            imgValue = SpeedSlider.Value / 20;
            imgMarginChange = (int)(imgSp.Width - imgSp.Width * imgValue);
            imgSp.Margin = new Thickness(0, 0, imgMarginChange, 0);

            imgValue = 0;
            volumeSlider.Value = RegistryManager.volume_s;
            // Volume is scaled over 100, so the default 100 gives margin 0 and a full bar.
            imgValue = volumeSlider.Value / 100;
            imgMarginChange = (int)(imgVol.Width - imgVol.Width * imgValue);
            imgVol.Margin = new Thickness(0, 0, imgMarginChange, 0);

            tbtnBuildDate.Text = RegistryManager.viewerVer;
            tbtnDLLVer.Text = RegistryManager.dllVer;
            tbtnCpu.Text = RegistryManager.osInfo;
            tbtnDeviceInfo.Text = RegistryManager.Model_Name;


            int i;
            // The loop does not break, so the last matching index wins. If no model matches, the
            // combo keeps its previous selection.
            for (i = 0; i < ModelInfoManager.model_count; i++)
            {
                if (RegistryManager.Model_Name.CompareTo(ModelInfoManager.modelInfo[i]) == 0)
                {
                    cbBDeviceSelect.SelectedIndex = i;
                }
            }

            checkBoxFrontVer.IsChecked = RegistryManager.frontVer;
            checkBoxFrontHor.IsChecked = RegistryManager.frontHor;
            checkBoxRearVer.IsChecked = RegistryManager.rearVer;
            checkBoxRearHor.IsChecked = RegistryManager.rearHor;


            // 언어셋팅
            cbbLangSet.SelectedIndex = 0;
            // Always loads the language at index 0 from the BBLangRes assembly, in step with the
            // combo reset above. lanaguageSet is not changed here, so after a reset it stays at
            // the value given by DefaultSet.
            ResourceDictionary dic = new ResourceDictionary()
            {
                Source = new Uri("/BBLangRes;component/" + strLang[cbbLangSet.SelectedIndex],
                                UriKind.Relative)
            };

            // A dictionary added later to MergedDictionaries takes lookup precedence, so these
            // strings override any language merged earlier.
            System.Windows.Application.Current.Resources.MergedDictionaries.Add(dic);
        }

        /// <summary>
        /// Fills the device and language combos and, when saved settings exist, loads them into the
        /// controls. Without saved settings the controls keep their XAML state and the language
        /// combo still gets populated.
        /// </summary>
        void ViewConfigWindow_Loaded(object sender, RoutedEventArgs e)
        {

            double dbTopBarLeft = (double)this.FindResource("top_bg_left");
            double dbTopBarRight = (double)this.FindResource("top_bg_right");
            double dbTopBarTop = (double)this.FindResource("top_bg_top");
            double dbTopBarDown = (double)this.FindResource("top_bg_bottom");
            int i;
            //device select
            for (i = 0; i < ModelInfoManager.model_count; i++)
            {
                // Combo item i corresponds to ModelInfoManager.modelInfo[i], which
                // cbBDeviceSelect_DropDownClosed relies on when mapping the index back to a model
                // name.
                this.cbBDeviceSelect.Items.Add(ModelInfoManager.modelInfo[i]);
            }

            // Controls are only set from RegistryManager when saved settings are reported present.
            if (RegistryManager.ViewInfoRegiCheck() == true)
            {
                //ConfigRegi Load            
                RegistryManager.ReadRegistryManager();

                lbCaptureFoder.Content = RegistryManager.CapturePath;

                #region "t. Graph view 설정 Load"
                // 시작 채널
                if (RegistryManager.startChannel == 1)
                {
                    radoch1_Button.IsChecked = true;
                }
                else
                {
                    radoch2_Button.IsChecked = true;
                }

                // 자동 반전 여부
                if (RegistryManager.autoReverse == true)
                {
                    radoAuto1_Button.IsChecked = true;
                }
                else
                {
                    radoAuto2_Button.IsChecked = true;
                }

                // 항상 최상위 사용여부
                if (RegistryManager.alwayTop == true)
                {
                    radoAppTop1_Button.IsChecked = true;
                }
                else
                {
                    radoAppTop2_Button.IsChecked = true;
                }

                // 영상 설정값 조정
                BrightnessSlider.Value = RegistryManager.brightness_s;
                double nowValue = BrightnessSlider.Value + 65500;

                double imgValue = nowValue / 131000;
                int imgMarginChange = (int)(imgBr.Width - imgBr.Width * imgValue);
                imgBr.Margin = new Thickness(0, 0, imgMarginChange, 0);

                imgValue = 0;
                ContrastSlider.Value = RegistryManager.contrast_s;
                imgValue = ContrastSlider.Value / 131000;
                imgMarginChange = (int)(imgCo.Width - imgCo.Width * imgValue);
                imgCo.Margin = new Thickness(0, 0, imgMarginChange, 0);

                imgValue = 0;
                ChromaSlider.Value = RegistryManager.chroma_s;
                imgValue = ChromaSlider.Value / 131000;
                imgMarginChange = (int)(imgCh.Width - imgCh.Width * imgValue);
                imgCh.Margin = new Thickness(0, 0, imgMarginChange, 0);

                imgValue = 0;
                SpeedSlider.Value = RegistryManager.speed_s;
                imgValue = SpeedSlider.Value / 20;
                imgMarginChange = (int)(imgSp.Width - imgSp.Width * imgValue);
                imgSp.Margin = new Thickness(0, 0, imgMarginChange, 0);

                imgValue = 0;
                volumeSlider.Value = RegistryManager.volume_s;
                imgValue = volumeSlider.Value / 100;
                imgMarginChange = (int)(imgVol.Width - imgVol.Width * imgValue);
                imgVol.Margin = new Thickness(0, 0, imgMarginChange, 0);

                tbtnBuildDate.Text = RegistryManager.viewerVer;
                tbtnDLLVer.Text = RegistryManager.dllVer;
                tbtnCpu.Text = RegistryManager.osInfo;
                tbtnDeviceInfo.Text = RegistryManager.Model_Name;

                // Defaults to the first model so the combo has a selection even if the saved name
                // matches no entry.
                cbBDeviceSelect.SelectedIndex = 0;
                for (i = 0; i < ModelInfoManager.model_count; i++)
                {
                    if (RegistryManager.Model_Name.CompareTo(ModelInfoManager.modelInfo[i]) == 0)
                    {
                        cbBDeviceSelect.SelectedIndex = i;
                    }
                }

                // Records the model after the registry read, so btnOK_Click compares against the
                // loaded value rather than the value present at construction.
                modelNameOld = RegistryManager.Model_Name;



                checkBoxFrontVer.IsChecked = RegistryManager.frontVer;
                checkBoxFrontHor.IsChecked = RegistryManager.frontHor;
                checkBoxRearVer.IsChecked = RegistryManager.rearVer;
                checkBoxRearHor.IsChecked = RegistryManager.rearHor;

             
                #endregion
            }

            // 다중언어 처리
            // 언어리소스 임포트
            try
            {
                // Languages are read after the registry, so lanaguageSet already holds the saved
                // name used below to pick the combo entry.
                langCount = langRes.getLanguageCount();

                

                strLang = new string[langCount];

                // getLanguage fills the array passed by ref; its length comes from langCount.
                langRes.getLanguage(ref strLang);

                // 언어리스트 초기화
                for (i = 0; i < langCount; i++)
                {
                    ResourceDictionary dic = new ResourceDictionary();

                    // 원본이 있는 dll을 read함.
                    if (i == 0)
                    {
                        // Index 0 is a component resource inside the BBLangRes assembly.
                        dic.Source = new Uri("/BBLangRes;component/" + strLang[i],
                                UriKind.Relative);

                    }
                    else
                    {

                        // Other languages are loose files resolved against the application's site
                        // of origin.
                        dic.Source = new Uri("pack://siteoforigin:,,,/" + strLang[i],
                             UriKind.RelativeOrAbsolute);

                    }

                    // Each dictionary's STR_BB_COUNTRY string becomes the combo text and serves as
                    // the key stored in lanaguageSet. For example, a saved value of English
                    // selects the entry whose dictionary has that string.
                    string strCon = dic["STR_BB_COUNTRY"] as string;
                    this.cbbLangSet.Items.Add(strCon);

                    if (strCon.CompareTo(RegistryManager.lanaguageSet) == 0)
                    {
                        cbbLangSet.SelectedIndex = i;
                    }
                }
            }
            catch (Exception)
            {
                // Any failure while reading languages ends the loop, leaving the combo with only
                // the entries added so far.
                System.Windows.Forms.MessageBox.Show(@"ViewConfigWindow Registry read fail");
            }
        }

        #region "u. btnCaptureSet_Click - Capture Path Setting user control 호출"

        /// <summary>
        /// Only an OK result changes the label and CapturePath; cancelling the folder dialog leaves
        /// both as they were.
        /// </summary>
        private void btnCaptureSet_Click(object sender, RoutedEventArgs e)
        {

            FolderBrowserDialog fbd = new FolderBrowserDialog();
            DialogResult dialogResult = fbd.ShowDialog();
            if (dialogResult == System.Windows.Forms.DialogResult.OK)
            {
                lbCaptureFoder.Content = fbd.SelectedPath;

                RegistryManager.CapturePath = fbd.SelectedPath;
            }

        }
        #endregion

        #region "w. cbbLangSet_DropDownClosed - 언어셋팅"

        /// <summary>
        /// Loads the chosen language dictionary from the same two sources as the Loaded handler,
        /// merges it so its strings take precedence, and stores its STR_BB_COUNTRY name as
        /// lanaguageSet.
        /// </summary>
        private void cbbLangSet_DropDownClosed(object sender, EventArgs e)
        {
            System.Windows.Controls.ComboBox cmb = sender as System.Windows.Controls.ComboBox;
            if (cmb == cbbLangSet)
            {
                ResourceDictionary dic;

                if (cmb.SelectedIndex == 0)
                {
                    dic = new ResourceDictionary()
                    {
                        Source = new Uri("/BBLangRes;component/" + strLang[cmb.SelectedIndex],
                                        UriKind.Relative)
                    };
                }
                else
                {
                    dic = new ResourceDictionary()
                    {
                        
                        Source = new Uri("pack://siteoforigin:,,,/" + strLang[cmb.SelectedIndex],
                                        UriKind.RelativeOrAbsolute)
                    };
                }

                // Earlier language dictionaries are not removed; the one added last wins lookups.
                System.Windows.Application.Current.Resources.MergedDictionaries.Add(dic);
                RegistryManager.lanaguageSet = dic["STR_BB_COUNTRY"] as string;

            }
        }
        #endregion

        #region "x. OK Cancel 버튼동작"

        /// <summary>
        /// Raises FileListInit before saving when the selected model no longer equals modelNameOld,
        /// then persists every RegistryManager value and closes.
        /// </summary>
        private void btnOK_Click(object sender, RoutedEventArgs e)
        {
            //model과 View Model 변경시 Listview리스트를 초기화한다.
            //20150929 FileListInit() 기능
            if (!(modelNameOld.CompareTo(RegistryManager.Model_Name) == 0))
            {
                // Called directly on the event field, so it relies on a subscriber being attached
                // before OK is pressed.
                FileListInit();
            }

            // Writes all settings edited so far, including those changed by the language, path and
            // checkbox handlers.
            RegistryManager.SetViewerSave();
            Close();
        }

        /// <summary>
        /// Closes without saving. Edits already written to RegistryManager stay in memory until
        /// something saves or reloads them.
        /// </summary>
        private void btnCancel_Click(object sender, RoutedEventArgs e)
        {
            Close();
        }
        #endregion

        // 팝업창 title bar Event 처리부분

        #region "y. titleBar event 처리부분 - 팝업창 Title Bar 처리"
        private void titleBar_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            // 윈도우 창을 이동할수 있도록 해준다.
            this.DragMove();
        }

        /// <summary>
        /// Minimizes the window through the custom title bar.
        /// </summary>
        private void titleMinimize_Click(object sender, RoutedEventArgs e)
        {
            this.WindowState = WindowState.Minimized;
        }

        /// <summary>
        /// The title-bar close behaves like Cancel and does not save.
        /// </summary>
        private void titleClose_Click(object sender, RoutedEventArgs e)
        {
            Close();
        }
        #endregion

        #region "z. File Set 처리부분"

        /// <summary>
        /// startChannel becomes 1 when radoch1_Button is checked and 2 otherwise, matching the
        /// two-way mapping used when loading.
        /// </summary>
        private void radoch1_Button_Checked(object sender, RoutedEventArgs e)
        {
            if ((bool)radoch1_Button.IsChecked)
            {
                RegistryManager.startChannel = 1;
            }
            else
            {
                RegistryManager.startChannel = 2;
            }
        }

        /// <summary>
        /// autoReverse follows radoAuto1_Button, which load sets when the saved value is true.
        /// </summary>
        private void radoAuto1_Button_Checked(object sender, RoutedEventArgs e)
        {
            if ((bool)radoAuto1_Button.IsChecked)
            {
                RegistryManager.autoReverse = true;
            }
            else
            {
                RegistryManager.autoReverse = false;
            }
        }

        /// <summary>
        /// alwayTop follows radoAppTop1_Button.
        /// </summary>
        private void radoAppTop1_Button_Checked(object sender, RoutedEventArgs e)
        {
            if ((bool)radoAppTop1_Button.IsChecked)
            {
                RegistryManager.alwayTop = true;
            }
            else
            {
                RegistryManager.alwayTop = false;
            }
        }
        #endregion

        /// <summary>
        /// Maps the combo index back to a model name through the same index order used when the
        /// combo was filled in the Loaded handler.
        /// </summary>
        private void cbBDeviceSelect_DropDownClosed(object sender, EventArgs e)
        {
            int sel = cbBDeviceSelect.SelectedIndex;
            switch (sel)
            {
                // Every entry writes the model at its own index to Model_Name.
                default: RegistryManager.Model_Name = ModelInfoManager.modelInfo[sel]; break;
            }
        }

        //20150605 DVR Check
        private void checkBoxFrontVer_Click(object sender, RoutedEventArgs e)
        {
            // Front vertical and horizontal are mutually exclusive. Checking one clears the other
            // in both the UI and RegistryManager. The other flag is set explicitly because setting
            // IsChecked in code does not raise that box's Click handler.
            if ((bool)checkBoxFrontVer.IsChecked)
            {
                checkBoxFrontHor.IsChecked = false;
                RegistryManager.frontVer = true;
                RegistryManager.frontHor = false;

            }
            else
            {
                RegistryManager.frontVer = false;
            }

        }
        //20150605 DVR Check
        private void checkBoxFrontHor_Click(object sender, RoutedEventArgs e)
        {
            // Mirror of the front-vertical handler: checking horizontal clears vertical.
            if ((bool)checkBoxFrontHor.IsChecked)
            {
                checkBoxFrontVer.IsChecked = false;
                RegistryManager.frontHor = true;
                RegistryManager.frontVer = false;

            }
            else
            {
                RegistryManager.frontHor = false;
            }
        }
        //20150605 DVR Check
        private void checkBoxRearVer_Click(object sender, RoutedEventArgs e)
        {
            // The rear pair follows the same exclusive rule as the front pair.
            if ((bool)checkBoxRearVer.IsChecked)
            {
                checkBoxRearHor.IsChecked = false;
                RegistryManager.rearVer = true;
                RegistryManager.rearHor = false;
            }
            else
            {
                RegistryManager.rearVer = false;
            }
        }
        //20150605 DVR Check
        private void checkBoxRearHor_Click(object sender, RoutedEventArgs e)
        {
            // Checking rear horizontal clears rear vertical in both places.
            if ((bool)checkBoxRearHor.IsChecked)
            {
                checkBoxRearVer.IsChecked = false;
                RegistryManager.rearHor = true;
                RegistryManager.rearVer = false;

            }
            else
            {
                RegistryManager.rearHor = false;
            }
        }


       // ConfigWindow 셋팅을 초기값으로 돌린다.
        private void btnInit_Click(object sender, RoutedEventArgs e)
        {
            // Resets RegistryManager to defaults and refreshes the controls; the defaults are
            // saved only if OK is pressed afterwards.
            ViewConfigWindow_DefaultSet();
        }
    }
}
