using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Navigation;
using System.Windows.Shapes;
using System.IO.Ports;
using System.Windows.Threading;
using System.Threading;

using Microsoft.Win32;
using Microsoft.VisualBasic;
using System.ComponentModel;
using Microsoft.VisualBasic.CompilerServices;
using System.Linq;
using System.Windows.Controls.Primitives;

namespace Lorvotro.MAP_LIST_DLL
{
    /// <summary>
    /// UserControl1.xaml에 대한 상호 작용 논리
    /// </summary>
    public partial class UserControl1 : System.Windows.Controls.UserControl
    {
        /// <summary>
        /// Signature shared by the two list events: the ListView acted on and a list number. Both
        /// are raised with SelectedTabItem(), which returns playingTabIndex, and this class only
        /// ever assigns 0 to that field, so the host always receives listView1 and 0 from this
        /// control.
        /// </summary>
        public delegate void Control_FileListEventHandler(System.Windows.Controls.ListView sender, int listViewNum);
        /// <summary>
        /// Raised from listView1_PreviewMouseDoubleClick, and only when the double-click lands on a
        /// row after a load has set isDataLoad.
        /// </summary>
        public event Control_FileListEventHandler FilelistDoubleClick;
        /// <summary>
        /// Raised on every selection change of listView1. This includes changes made through
        /// SetCurrentTabItemPosition and changes caused when a reload clears the bound rows while
        /// one is selected.
        /// </summary>
        public event Control_FileListEventHandler FilelistClick;

        public delegate void Control_IndexSendEventHandler(int index);
        /// <summary>
        /// Sends a row index to the host: the view's SelectedIndex at the end of each sort, or
        /// delete_index after a delete has reloaded the list. delete_index is the playing file's
        /// position, or -1.
        /// </summary>
        public event Control_IndexSendEventHandler IndexSend;

        public delegate void Control_SendConfigFileNameEventHandler(String strFileName);
        /// <summary>
        /// Raised after the config searches in SearchSDCardFromPath and listviewItemAdd, with
        /// cfgFilePath: the config file's full path when one was found, otherwise the folder that
        /// was searched.
        /// </summary>
        public event Control_SendConfigFileNameEventHandler SendConfigFileName;
        // delcare Event - MapTabClick
        public delegate void Control_MapTabClick();
        /// <summary>
        /// Raised when a tab other than index 0 is selected, when the map tab gets focus, and by
        /// button3.
        /// </summary>
        public event Control_MapTabClick MapTabClick;
        // declare Event - ListTabClick
        public delegate void Control_ListTabClick();
        /// <summary>
        /// Raised when tab index 0, the file list, is selected or its tab gets focus.
        /// </summary>
        public event Control_ListTabClick ListTabClick;


        /// <summary>
        /// One entry per row, holding folder, front name, optional rear name and full path,
        /// appended by the ReadFileName methods. Each sort clears it and appends entries again
        /// while walking listView1.Items from index 0, which is how return_playingFile_Index can
        /// turn an entry position into a row index.
        /// </summary>
        public ObservableCollection<FileListNormal> fileListNormal = new ObservableCollection<FileListNormal>(); // file list contatiner

        /// <summary>
        /// The rows shown in listView1, bound as its ItemsSource in the constructor. Every load and
        /// toggle change clears and refills it. Sorting is applied to its default collection view,
        /// so the collection itself keeps insertion order.
        /// </summary>
        private ObservableCollection<F_List> dataCollection_normal = new ObservableCollection<F_List>();       // listview bind obj
        /// <summary>
        /// Working list used while sorting. It is cleared at the start of each sort and gets
        /// listView1.Items[i] each time the sort's counter is about to advance, so its Count
        /// matches the counter and index i names the row just added.
        /// </summary>
        private ObservableCollection<F_List> dataCollection_normal_sort = new ObservableCollection<F_List>();       // listview bind obj

        /// <summary>
        /// Folder dialog whose SelectedPath is the root for every recursive scan and delete. The
        /// card search also writes a drive root into SelectedPath directly, and the dialog then
        /// opens at that folder the next time it is shown.
        /// </summary>
        private System.Windows.Forms.FolderBrowserDialog fdlg = new System.Windows.Forms.FolderBrowserDialog();
        /// <summary>
        /// Names of first-channel files whose channel code passed the filter, filled by the first
        /// pass of a scan. The delete handler removes names from it and testButton reads it by the
        /// selected index.
        /// </summary>
        private ArrayList FileName_Movie = new ArrayList();

        //Compare Arraylist for check 2Ch file( 0 ~ 5(10)) File Name
        private ArrayList drf1_Compare_ArrayList = new ArrayList();
        /// <summary>
        /// This list gets every first-channel name seen for an enabled toggle. The list declared
        /// just before it gets, in fileListUpdate, the full paths of second-channel files, which
        /// that method's second pass searches case-insensitively to mark rows as '2 Ch'.
        /// </summary>
        private ArrayList drf0_Compare_ArrayList = new ArrayList();

        private GridView grdvue1 = new GridView(); // for normal, parking, event
        private GridView grdvue2 = new GridView(); // for Maps
        private GridView grdvue3 = new GridView(); // for Maps

        /// <summary>
        /// Folder used by the single-file delete: first the dialog root, then the directory of the
        /// matching file found under it.
        /// </summary>
        private string current_Path;
        /// <summary>
        /// Index of the last GPS sample that had both coordinates. mapInfo falls back to it when
        /// the requested second has an empty coordinate.
        /// </summary>
        private int map_lastIndex;

        /// <summary>
        /// Full paths of accepted first-channel files from a scan's first pass. The non-R_drive
        /// branch of each sort walks this list, and CheckDevice and every load clear it.
        /// </summary>
        private ArrayList filePath = new ArrayList();

        /// <summary>
        /// Full path of the file the host is playing. The delete handler compares found paths with
        /// it to refuse deleting that file, and return_playingFile_Index uses it to find the file's
        /// row after a reload.
        /// </summary>
        public string playing_filename;
        /// <summary>
        /// Top-level directories of the card being examined in SearchSDCardFromPath.
        /// </summary>
        private string[] usb_Directory;

        /// <summary>
        /// cfgFilePath and cfgFileExist hold the last SearchConfigFIle result: the config file's
        /// full path and 1, or the searched folder and -1.
        /// </summary>
        public string cfgFilePath;
        public int cfgFileExist;

        /// <summary>
        /// Subdirectories of the chosen root, refreshed by each load. The sort methods declare a
        /// local of the same name for their own file list.
        /// </summary>
        private string[] paths;
        // 경로!!!
        private string[] movie_folder = null;
        private string[] motion_folder = null;
        private string[] event_folder = null;

        /// <summary>
        /// Files directly in the chosen root, without subfolders, refreshed by each load.
        /// </summary>
        private string[] filelist;

        /// <summary>
        /// Set at the end of a card search or of a load that got an OK result; double-clicks on
        /// rows are ignored until then.
        /// </summary>
        public bool isDataLoad = false;

        // 플레이 중인지
        public bool nowPlaying;

        // 탐색기 열림 확인
        public bool openDilog;

        //SD카드 직접인식 확인
        private bool R_drive;

        private bool start_sort = true;

        //delete event
        public int delete_index;

        //googlemap
        public string latitude;
        public string longitude;

        /// <summary>
        /// The ListView a drag was last started from.
        /// </summary>
        private ListView dragSource;

        // Track the last header we clicked so we can reverse the sorting
        private ListSortDirection _lastDirection = ListSortDirection.Ascending;
        private GridViewColumnHeader _lastHeaderClicked = null;

        // open folder
        private System.Windows.Forms.DialogResult result;

        //Sorting string Temp for 2ch
        string sort_tempString;

        // listview sort string
        string movie_fullpath;
        string motion_fullpath;
        string event_fullpath;
        /// <summary>
        /// Folder of the row being processed, handed to ReadFileName2ch or ReadFileName2 during
        /// sorts. As a field it survives between rows and calls, so a row whose file is not found
        /// in the scan reuses the value left by the row before it.
        /// </summary>
        string dir_temp;      //index dir path staring
        /// <summary>
        /// First four characters of a row's file name, set in the non-R_drive sort branch. Sort
        /// uses it to choose the prefix branch for the next row.
        /// </summary>
        string sel_string;    //movie file name
        string dir_search_image;
        /// <summary>
        /// Full path handed to the ReadFileName methods during sorts. Like dir_temp, it keeps its
        /// last value when no scanned file matches a row.
        /// </summary>
        string sort_fullpath;

        /// <summary>
        /// Only ever assigned 0 here; SelectedTabItem returns it as the list number in both list
        /// events.
        /// </summary>
        int playingTabIndex;

        // fileList form
        string[] g_files;
        /// <summary>
        /// g_files, declared just before, is the last scan's list of matching paths, which toggle
        /// changes reuse without rescanning. fileListFormat lists the accepted extensions, compared
        /// with the lowercased text after the last '.' of a path. It is null until Loaded or
        /// FindButton_Click sets it, so scans need one of those first.
        /// </summary>
        string[] fileListFormat;

        //map focus
        bool isMapFocus;

        // BBLangRes
        BBLangRes.UserControl1 mInfo;

        /// <summary>
        /// Builds the visual tree, loads the map page, binds the rows and wires the handlers.
        /// NavigatePage must come after InitializeComponent because webBrowser1 is created there.
        /// Column header clicks reach GridViewColumnHeaderClickedHandler through a Click handler
        /// added on listView1: GridViewColumnHeader is a ButtonBase whose Click event bubbles up to
        /// the list.
        /// </summary>
        public UserControl1()
        {
            InitializeComponent();

            NavigatePage();

            listView1.ItemsSource = dataCollection_normal ;

            // Checked and Unchecked of all three toggles share one handler. The rebuild reads all
            // three toggle states itself, so it does not need to know which toggle changed.
            nToggle.Checked += new RoutedEventHandler(nToggle_Checked);
            nToggle.Unchecked += new RoutedEventHandler(nToggle_Checked);

            mToggle.Checked += new RoutedEventHandler(nToggle_Checked);
            mToggle.Unchecked += new RoutedEventHandler(nToggle_Checked);

            eToggle.Checked += new RoutedEventHandler(nToggle_Checked);
            eToggle.Unchecked += new RoutedEventHandler(nToggle_Checked);          
            
            // ListView Event
            listView1.AddHandler(Button.ClickEvent, new RoutedEventHandler(GridViewColumnHeaderClickedHandler));
            tabControl1.SelectionChanged += new SelectionChangedEventHandler(tabControl1_SelectionChanged);
            listView1.SelectionChanged += new SelectionChangedEventHandler(listView1_SelectionChanged);
            listView1.KeyDown += new System.Windows.Input.KeyEventHandler(this.listView1_KeyDown);
            // Model lookup, mInfo and the format list are set on Loaded. If any of these calls
            // throws, the catch shows a message and whatever comes after the failing call stays
            // unset.
            this.Loaded += new RoutedEventHandler(UserControl1_Loaded);
        }

        /// <summary>
        /// Reads the registry model name and discards the value; if the key is missing the read
        /// throws and the catch reports it. Then it creates mInfo, used by SearchConfigFIle and
        /// ReadFileName to map the model name to a type string, and restricts scans to avi files.
        /// </summary>
        private void UserControl1_Loaded(object sender, System.Windows.RoutedEventArgs e)
        {

            try
            {
                // Get Model Name
                getModelName();

                // mInfo must exist before any config search; FindButton_Click and the load methods
                // also create it when it is still null.
                mInfo = new BBLangRes.UserControl1();

                fileListFormat = new string[] { "avi" };
            }
            catch (Exception)
            {
                System.Windows.Forms.MessageBox.Show("File list fail!");
            }
            isMapFocus = false;
        }

        private void listView1_KeyDown(object sender, System.Windows.Input.KeyEventArgs e)
        {
        }
        /// <summary>
        /// Forwards every selection change to the host as FilelistClick with list number 0, then
        /// scrolls the new selection into view.
        /// </summary>
        private void listView1_SelectionChanged(object sender, System.Windows.Controls.SelectionChangedEventArgs e)
        {
            playingTabIndex = 0;
            FilelistClick(listView1, SelectedTabItem());

            // Layout is updated before scrolling so ScrollIntoView works against the current rows,
            // for example right after a reload. SelectedIndex is -1 when the selection was
            // cleared, and then there is nothing to scroll to.
            listView1.UpdateLayout();
            if (listView1.SelectedIndex >= 0)
            {
                listView1.ScrollIntoView(listView1.Items[listView1.SelectedIndex]);
            }
        }

        /// <summary>
        /// Tab 0 counts as the file list and any other tab as the map. The handler reads
        /// tabControl1.SelectedIndex rather than the event arguments, and SelectionChanged is a
        /// bubbling routed event, so a selection change in any selector inside the tab control also
        /// lands here and raises the event again for the tab already shown. isMapFocus keeps the
        /// choice for webBrowser1GetVisibility.
        /// </summary>
        private void tabControl1_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
                       
            if(tabControl1.SelectedIndex == 0)
            {
                isMapFocus = false;
                ListTabClick.Invoke();
            }
            else
            {
                
                isMapFocus = true;
                MapTabClick.Invoke();
                webBrowser1.Visibility = Visibility.Visible;
            }
        }

        /// <summary>
        /// Raises the map notification and shows the browser whenever the map tab gets focus.
        /// Unlike the selection handler, it leaves isMapFocus unchanged.
        /// </summary>
        private void maptab_GotFocus(object sender, RoutedEventArgs e)
        {
            // delegate Tab에 포커스된 상태 전송
            MapTabClick.Invoke();
            webBrowser1.Visibility = Visibility.Visible;
        }

        /// <summary>
        /// Raises the list notification on focus; isMapFocus is left as it was.
        /// </summary>
        private void fileListtab_GotFocus(object sender, RoutedEventArgs e)
        {
            // delegate Tab에 포커스된 상태 전송
            ListTabClick.Invoke();
        }

        /// <summary>
        /// Turns a name that starts with yymmdd into a dotted date with the century fixed to 20, so
        /// '190305_...' gives '2019.03.05'. Input shorter than six characters makes Substring
        /// throw; the caller runs it inside a try, so such a file gets no row.
        /// </summary>
        private string timeFormat(string filename)
        {
            string year=filename.Substring(0, 2);
            string month=filename.Substring(2, 2);
            string day=filename.Substring(4, 2);
            
            return "20" + year + "." + month + "." + day;
        }
        /// <summary>
        /// Same as timeFormat for a name that starts with a four-digit year, yyyymmdd:
        /// '20190305...' gives '2019.03.05'. The caller passes the file name with its first ten
        /// characters removed.
        /// </summary>
        private string timeFormat_A10(string filename)
        {
            string year = filename.Substring(0, 4);
            string month = filename.Substring(4, 2);
            string day = filename.Substring(6, 2);

            return year + "." + month + "." + day;
        }

        /// <summary>
        /// Empties every list a scan fills, the bound rows included, but not g_files. A later
        /// toggle change therefore rebuilds the rows from the previous scan.
        /// </summary>
        public void fileListClean() // initialise file lists which is going to be showing
        {

            // temporary arraylist
            FileName_Movie.Clear();
            drf1_Compare_ArrayList.Clear();
            drf0_Compare_ArrayList.Clear();

            fileListNormal.Clear();
            filePath.Clear();
            dataCollection_normal.Clear();
        }    

        /// <summary>
        /// Looks up a string resource by key with FindResource, which searches this control, its
        /// ancestors and the application resources and throws when the key is not found.
        /// </summary>
        string GetResourceString(string strID)
        {
            return (string)this.FindResource(strID);
        }

        /// <summary>
        /// Rebuilds the rows from g_files for names with a three-letter prefix; it runs on every
        /// load and every toggle change. A first pass fills the compare lists, FileName_Movie and
        /// filePath. A second pass adds one F_List row per accepted file and registers it in
        /// fileListNormal through ReadFileName2ch. Sort2ch then orders the view by sortingName and
        /// refills fileListNormal in that order. A null g_files, meaning no scan has run yet,
        /// leaves everything as it is.
        /// </summary>
        private void fileListUpdate2Ch_A10()
        {
            string[] list = g_files;
            // Counts the rows added in the second pass. Since dataCollection_normal is cleared
            // below, lastIndex is the index of the row just added when ReadFileName2ch reads its
            // Channel.
            int lastIndex = 0;

            if (list == null)
            {
                return;
            }


            // The lists are cleared here rather than by the caller, so two calls in a row with the
            // same toggles give the same rows.
            FileName_Movie.Clear();
            drf1_Compare_ArrayList.Clear();
            drf0_Compare_ArrayList.Clear();
            fileListNormal.Clear();
            filePath.Clear();
            dataCollection_normal.Clear();

            //arraylist for finding 1ch file name
            foreach (string s in list)
            {
                string fileName = System.IO.Path.GetFileName(s);

                // Both tests come down to at least ten characters, which Remove(0, 10) below
                // needs; shorter names are skipped in both passes.
                if (fileName.Length >= 10 && fileName.Length >= 3)  
                {
                    // The first three characters pick the branch, and they are lowercased below,
                    // so 'INF' counts as 'inf'. Everything from the eleventh character on is kept
                    // for the channel parse.
                    string files = fileName.Substring(0, 3);
                    string tempString = fileName.Remove(0, 10);

                    string finalString;
                    try
                    {
                        // The channel code is the text after the last '_'. With no '_',
                        // LastIndexOf returns -1, Substring throws, and continue skips the name.
                        finalString = tempString.Substring(tempString.LastIndexOf('_'));
                    }
                    catch
                    {
                        continue;
                    }
                    // Drops the '_' and then the extension: '_I.avi' becomes 'I.avi' and then 'I'.
                    finalString = finalString.Remove(0, 1);
                    string realChannel = finalString.Remove(finalString.LastIndexOf('.'));

                    files = files.ToLower();

                    // Each case works only while its toggle is checked. The name always goes into
                    // drf0_Compare_ArrayList, but only the channel codes I, E or P, compared
                    // without case, reach FileName_Movie and filePath.
                    switch (files)
                    {
                        case "inf":
                            // BBW - normally, drf0 is compared with arraylist saved-FileName
                            if (nToggle.IsChecked == true)
                            {
                                //only 1 channel
                                drf0_Compare_ArrayList.Add(fileName);

                                // The three tests are joined with the non-short-circuit '|', so
                                // all three are evaluated; on bools the result equals that of
                                // '||'.
                                if (string.Compare(realChannel, "I", true) == 0
                                    | string.Compare(realChannel, "E", true) == 0
                                    | string.Compare(realChannel, "P", true) == 0) // only I over
                                {
                                    FileName_Movie.Add(fileName);
                                    filePath.Add(s);
                                }

                            }
                            break;

                        case "moe":
                            //add array - parking
                            if (mToggle.IsChecked == true)
                            {
                                //only 1 channel
                                drf0_Compare_ArrayList.Add(fileName);


                                if (string.Compare(realChannel, "I", true) == 0
                                    | string.Compare(realChannel, "E", true) == 0
                                    | string.Compare(realChannel, "P", true) == 0) // only I over
                                {
                                    FileName_Movie.Add(fileName);
                                    filePath.Add(s);
                                }

                            }
                            break;

                        case "evt":
                            //add array - event
                            if (eToggle.IsChecked == true)
                            {
                                drf0_Compare_ArrayList.Add(fileName);
                                if (string.Compare(realChannel, "I", true) == 0
                                    | string.Compare(realChannel, "E", true) == 0
                                    | string.Compare(realChannel, "P", true) == 0)
                                {
                                    FileName_Movie.Add(fileName);
                                    filePath.Add(s);
                                }
                            }
                            break;
                    }
                }

            }
            //second pass: rows and their fileListNormal entries
            foreach (string fileName in list)
            {
                // Second pass. Each name is checked under all three toggles in turn, and only the
                // branch for its own prefix can match. Every branch has its own try, so an
                // exception from the parse, the date formatting or the resource lookup drops that
                // file without adding a row.
                string n, reartemp, fileName_A10;


                n = System.IO.Path.GetFileName(fileName);
                // The full file name becomes the row's Channel text; the delete handler later
                // reads its first four characters.
                fileName_A10 = n; 
                if (n.Length >= 10 && n.Length >= 3)
                {
                    string files = n.Substring(0, 3);
                    string tempN = n.Remove(0, 10);
                    files = files.ToLower();

                    if (nToggle.IsChecked == true)
                    {
                        try
                        {
                            if (files.Equals("inf"))
                            {
                                //turn dir to motion folder
                                reartemp = fileName.Remove(fileName.LastIndexOf("\\"));
                                // reartemp, set just above, is the file's folder, the full path
                                // cut at its last backslash: 'E:\normal\a.avi' gives 'E:\normal'
                                // and a file in the root gives 'E:'. ReadFileName2ch adds one
                                // backslash back, giving 'E:\normal\' or 'E:\'.
                                string finalString = tempN.Substring(tempN.LastIndexOf('_'));
                                finalString = finalString.Remove(0, 1);
                                string realChannel = finalString.Remove(finalString.LastIndexOf('.'));

                                if (string.Compare(realChannel, "I", true) == 0
                                    | string.Compare(realChannel, "E", true) == 0
                                    | string.Compare(realChannel, "P", true) == 0)

                                {
                                    // The row's Image holds the ToString text of the ImageSource
                                    // resource, not the image object. Normal rows use 'n_img' with
                                    // white text; parking rows use 'p_img' and event rows 'e_img',
                                    // both with grey text.
                                    string image_normal = ((ImageSource)this.FindResource("n_img")).ToString();

                                    // sortingName is the name without its first ten characters,
                                    // the part timeFormat_A10 reads the date from. The ascending
                                    // sort at the end therefore orders the rows of all three kinds
                                    // together by that text.
                                    dataCollection_normal.Add(new F_List()
                                    {
                                        Image = image_normal,
                                        Name = timeFormat_A10(tempN),
                                        Channel = fileName_A10,
                                        fullpath = fileName,
                                        foreGround = "#FFFFFFFF",
                                        sortingName = tempN
                                    });

                                    // Adds the row's file to fileListNormal with its folder and
                                    // full path. The entry has no rear file name; Sort2ch replaces
                                    // these entries anyway once the view is sorted.
                                    ReadFileName2ch(fileName_A10, dataCollection_normal[lastIndex].Channel, reartemp, fileName,  0);// initial arraylist adding
                                    lastIndex += 1;
                                }
                            }
                        }
                        catch (Exception e)
                        {

                        }

                    }

                    // Parking files, prefix 'moe', go through the same steps with the 'p_img'
                    // icon.
                    if (mToggle.IsChecked == true)
                    {
                        try
                        {
                            if (files.Equals("moe"))
                            {
                                //turn dir to motion folder
                                reartemp = fileName.Remove(fileName.LastIndexOf("\\"));
                                string finalString = tempN.Substring(tempN.LastIndexOf('_'));
                                finalString = finalString.Remove(0, 1);
                                string realChannel = finalString.Remove(finalString.LastIndexOf('.'));

                                if (string.Compare(realChannel, "I", true) == 0
                                    | string.Compare(realChannel, "E", true) == 0
                                    | string.Compare(realChannel, "P", true) == 0)

                                {
                                    string image_parking = ((ImageSource)this.FindResource("p_img")).ToString();
                                    // add item into capture screen for decending 2 channels
                                    dataCollection_normal.Add(new F_List()
                                    {
                                        Image = image_parking,
                                        Name = timeFormat_A10(tempN),
                                        Channel = fileName_A10,
                                        fullpath = fileName,
                                        foreGround = "#FF777777",
                                        sortingName = tempN
                                    });

                                    ReadFileName2ch(fileName_A10, dataCollection_normal[lastIndex].Channel, reartemp, fileName,  0);// initial arraylist adding
                                    lastIndex += 1;
                                }
                            }
                        }
                        catch (Exception e)
                        {

                        }

                    }
                    // Event rows accept two prefixes, 'evt' and 'man', and also a numeric channel
                    // code; the first pass accepts neither. Such files get a row here but no
                    // filePath or FileName_Movie entry.
                    if (eToggle.IsChecked == true)
                    {
                        try
                        {
                            if (files.Equals("evt")
                                || files.Equals("man"))
                            {
                                reartemp = fileName.Remove(fileName.LastIndexOf("\\"));

                                string finalString = tempN.Substring(tempN.LastIndexOf('_'));
                                finalString = finalString.Remove(0, 1);
                                string realChannel = finalString.Remove(finalString.LastIndexOf('.'));

                                // Information.IsNumeric is the Visual Basic runtime test for text
                                // that reads as a number, so a code such as '10' is accepted here
                                // alongside I, E and P.
                                if (string.Compare(realChannel, "I", true) == 0
                                    | string.Compare(realChannel, "E", true) == 0
                                    | string.Compare(realChannel, "P", true) == 0
                                    | Information.IsNumeric(realChannel))

                                {
                                    string image_event = ((ImageSource)this.FindResource("e_img")).ToString();
                                    // add item into capture screen for decending 2 channels
                                    dataCollection_normal.Add(new F_List()
                                    {
                                        Image = image_event,
                                        Name = timeFormat_A10(tempN),
                                        Channel = fileName_A10,
                                        fullpath = fileName,
                                        foreGround = "#FF777777",
                                        sortingName = tempN
                                    });

                                    ReadFileName2ch(fileName_A10, dataCollection_normal[lastIndex].Channel, reartemp, fileName, 0);// initial arraylist adding
                                    lastIndex += 1;
                                }

                            }
                        }
                        catch (Exception e)
                        {

                        }
                    }

                }
            }

            // Sorting comes after all rows exist. Sort2ch sets the view order and then clears and
            // refills fileListNormal in displayed order, replacing the entries added above.
            Sort2ch("sortingName", ListSortDirection.Ascending);
        }

        //open folder
        private void fileListUpdate()
        {
            // Counterpart of fileListUpdate2Ch_A10 for names with a four-character prefix ending
            // in 0 or 1 (drf, mod, evt). A …0 file is a first channel, and a …1 file at the same
            // path is its second channel. A first pass sorts names into the lists; a second pass
            // adds rows for first-channel files and marks them '2 Ch' in red when the
            // second-channel path exists. It ends with Sort. Unlike the A10 version, prefixes are
            // compared without lowercasing.
            string[] list = g_files;
            int lastIndex = 0;

            if (list == null)
            {
                return;
            }


            FileName_Movie.Clear();
            drf1_Compare_ArrayList.Clear();
            drf0_Compare_ArrayList.Clear();
            fileListNormal.Clear();
            filePath.Clear();
            dataCollection_normal.Clear();

            //arraylist for finding 1ch file name
            foreach (string s in list)
            {
                string fileName = System.IO.Path.GetFileName(s);

                // Both tests come down to at least five characters: the four-character prefix and
                // one more character, all of which Remove(0, 5) drops.
                if (fileName.Length >= 4 && fileName.Length >= 5)  
                {
                    string files = fileName.Substring(0, 4);   //string type 's' slicing from 0 to 4
                    string tempString = fileName.Remove(0, 5);        //tempString removing from 0 to 4

                    string finalString;
                    try
                    {
                        finalString = tempString.Substring(tempString.LastIndexOf('_'));
                    }
                    catch
                    {
                        continue;
                    }
                    finalString = finalString.Remove(0, 1);
                    string realChannel = finalString.Remove(finalString.LastIndexOf('.'));

                    // First-channel names (…0) go into drf0_Compare_ArrayList, and into
                    // FileName_Movie when their code is accepted; filePath gets them whatever the
                    // code. Second-channel names (…1) only add their full path to
                    // drf1_Compare_ArrayList, which the second pass searches.
                    switch (files)
                    {
                        case "drf0":
                            // BBW - normally drf0 is compared with arraylist saved-FileName
                            if (nToggle.IsChecked == true)
                            {
                                //only 1 channel
                                drf0_Compare_ArrayList.Add(tempString);


                                // Accepted codes here are I, P, E or any numeric text, for all
                                // three kinds.
                                if (string.Compare(realChannel, "I", true) == 0
                                    | string.Compare(realChannel, "P", true) == 0
                                    | string.Compare(realChannel, "E", true) == 0
                                    | Information.IsNumeric(realChannel))
                                {
                                    FileName_Movie.Add(fileName);
                                }

                                filePath.Add(s);
                            }
                            break;

                        case "drf1":
                            //add array - normal
                            if (nToggle.IsChecked == true)
                            {
                                drf1_Compare_ArrayList.Add(s);
                            }
                            break;

                        case "mod0":
                            //add array - parking
                            if (mToggle.IsChecked == true)
                            {
                                //only 1 channel
                                drf0_Compare_ArrayList.Add(tempString);


                                if (string.Compare(realChannel, "I", true) == 0
                                    | string.Compare(realChannel, "P", true) == 0
                                    | string.Compare(realChannel, "E", true) == 0
                                    | Information.IsNumeric(realChannel))
                                {
                                    FileName_Movie.Add(fileName);
                                }

                                filePath.Add(s);
                            }
                            break;

                        case "mod1":
                            //add array - parking
                            if (mToggle.IsChecked == true)
                            {
                                drf1_Compare_ArrayList.Add(s);
                            }
                            break;

                        case "evt0":
                            //add array - event
                            if (eToggle.IsChecked == true)
                            {
                                drf0_Compare_ArrayList.Add(tempString);


                                if (string.Compare(realChannel, "I", true) == 0
                                    | string.Compare(realChannel, "P", true) == 0
                                    | string.Compare(realChannel, "E", true) == 0
                                    | Information.IsNumeric(realChannel))
                                {
                                    FileName_Movie.Add(fileName);
                                }

                                filePath.Add(s);
                            }
                            break;

                        case "evt1":
                            //add array - event
                            if (eToggle.IsChecked == true)
                            {
                                drf1_Compare_ArrayList.Add(s);
                            }
                            break;
                    }
                }

            }

            foreach (string s in list)
            {
                string n, reartemp;


                n = System.IO.Path.GetFileName(s);
                string fileName_A10 = n;
                if (n.Length >= 4 && n.Length >= 5)
                {
                    // Only the …0 prefixes produce rows; the …1 files matter only through the
                    // lookup below, which can change a row's Channel.
                    string files = n.Substring(0, 4);
                    string tempN = n.Remove(0, 5);
                    if (nToggle.IsChecked == true)
                    {
                        try
                        {
                            if (files.Equals("drf0"))
                            {

                                // turn dir to normal folder
                                reartemp = s.Remove(s.LastIndexOf("\\"));
                                string finalString = tempN.Substring(tempN.LastIndexOf('_'));
                                finalString = finalString.Remove(0, 1);
                                string realChannel = finalString.Remove(finalString.LastIndexOf('.'));

                                if (string.Compare(realChannel, "I", true) == 0
                                    | string.Compare(realChannel, "P", true) == 0
                                    | string.Compare(realChannel, "E", true) == 0
                                    | Information.IsNumeric(realChannel))

                                {
                                    // Rows here take a yymmdd date from timeFormat. Channel starts
                                    // as the file name and is replaced by '2 Ch' when a second
                                    // channel is found.
                                    string image_normal = ((ImageSource)this.FindResource("n_img")).ToString();
                                    // add item into capture screen for decending 2 channels
                                    dataCollection_normal.Add(new F_List()
                                    {
                                        Image = image_normal,
                                        Name = timeFormat(tempN),
                                        Channel = fileName_A10,
                                        fullpath = s,
                                        foreGround = "#FFFFFFFF",
                                        sortingName = tempN
                                    });

                                    //check channel 1 or 2
                                    string tempStr = s.Replace("drf0", "drf1");

                                    // The second-channel path comes from replacing 'drf0' with
                                    // 'drf1' in the full path, so 'E:\a\drf0_x_I.avi' becomes
                                    // 'E:\a\drf1_x_I.avi'. That path is looked up without case; a
                                    // hit makes this a two-channel row, and ReadFileName2 then
                                    // gives it a rear file name.
                                    for (int t = 0; t < drf1_Compare_ArrayList.Count; t++)
                                    {
                                        if (string.Compare(tempStr, (string)drf1_Compare_ArrayList[t], true) == 0)
                                        {
                                            dataCollection_normal[lastIndex].Channel = "2 Ch";
                                            dataCollection_normal[lastIndex].foreGround = "Red";
                                        }
                                    }

                                    // With fileClass 0, ReadFileName2 records the front name and,
                                    // for a '2 Ch' row, a rear name whose prefix digit is switched
                                    // to 1.
                                    ReadFileName2(fileName_A10, dataCollection_normal[lastIndex].Channel, reartemp, s, 0);// initial arraylist adding

                                    lastIndex += 1;
                                }
                            }

                        }
                        catch (Exception ex)
                        {


                        }
                    }

                    if (mToggle.IsChecked == true)
                    {
                        try
                        {
                            if (files.Equals("mod0"))
                            {
                                //turn dir to motion folder
                                reartemp = s.Remove(s.LastIndexOf("\\"));
                                string finalString = tempN.Substring(tempN.LastIndexOf('_'));
                                finalString = finalString.Remove(0, 1);
                                string realChannel = finalString.Remove(finalString.LastIndexOf('.'));

                                if (string.Compare(realChannel, "I", true) == 0
                                    | string.Compare(realChannel, "P", true) == 0
                                    | string.Compare(realChannel, "E", true) == 0
                                    | Information.IsNumeric(realChannel))

                                {
                                    string image_parking = ((ImageSource)this.FindResource("p_img")).ToString();
                                    // add item into capture screen for decending 2 channels
                                    dataCollection_normal.Add(new F_List()
                                    {
                                        Image = image_parking,
                                        Name = timeFormat(tempN),
                                        Channel = fileName_A10,
                                        fullpath = s,
                                        foreGround = "#FF777777",
                                        sortingName = tempN
                                    });

                                    //check channel 1 or 2

                                    string tempStr = s.Replace("mod0", "mod1");
                                    // Same second-channel lookup for parking files, with 'mod0'
                                    // replaced by 'mod1'.
                                    for (int t = 0; t < drf1_Compare_ArrayList.Count; t++)
                                    {
                                        if (string.Compare(tempStr, (string)drf1_Compare_ArrayList[t], true) == 0)
                                        {
                                            dataCollection_normal[lastIndex].Channel = "2 Ch";
                                            dataCollection_normal[lastIndex].foreGround = "Red";
                                        }
                                    }

                                    ReadFileName2(fileName_A10, dataCollection_normal[lastIndex].Channel, reartemp, s, 0);// initial arraylist adding
                                    lastIndex += 1;
                                }
                            }
                        }
                        catch (Exception ex)
                        {

                        }

                    }
                    if (eToggle.IsChecked == true)
                    {
                        try
                        {
                            if (files.Equals("evt0"))
                            {
                                //turn dir to motion folder
                                reartemp = s.Remove(s.LastIndexOf("\\"));
                                string finalString = tempN.Substring(tempN.LastIndexOf('_'));
                                finalString = finalString.Remove(0, 1);
                                string realChannel = finalString.Remove(finalString.LastIndexOf('.'));

                                if (string.Compare(realChannel, "I", true) == 0
                                    | string.Compare(realChannel, "P", true) == 0
                                    | string.Compare(realChannel, "E", true) == 0
                                    | Information.IsNumeric(realChannel))

                                {
                                    string image_event = ((ImageSource)this.FindResource("e_img")).ToString();
                                    // add item into capture screen for decending 2 channels
                                    dataCollection_normal.Add(new F_List()
                                    {
                                        Image = image_event,
                                        Name = timeFormat(tempN),
                                        Channel = fileName_A10,
                                        fullpath = s,
                                        foreGround = "#FF777777",
                                        sortingName = tempN
                                    });

                                    //check channel 1 or 2

                                    string tempStr = s.Replace("evt0", "evt1");
                                    // Same second-channel lookup for event files, with 'evt0'
                                    // replaced by 'evt1'.
                                    for (int t = 0; t < drf1_Compare_ArrayList.Count; t++)
                                    {
                                        if (string.Compare(tempStr, (string)drf1_Compare_ArrayList[t], true) == 0)
                                        {
                                            dataCollection_normal[lastIndex].Channel = "2 Ch";
                                            dataCollection_normal[lastIndex].foreGround = "Red";
                                        }
                                    }

                                    ReadFileName2(fileName_A10, dataCollection_normal[lastIndex].Channel, reartemp, s, 0);// initial arraylist adding

                                    lastIndex += 1;
                                }

                            }
                        }

                        catch (Exception ex)
                        {

                        }
                    }

                }
            }

            // Sort orders the view and refills fileListNormal through ReadFileName2, which passes
            // each row's Channel along, so two-channel rows keep their rear name.
            Sort("sortingName", ListSortDirection.Ascending);
        }

        /// <summary>
        /// Shared handler for Checked and Unchecked of all three toggles. It rebuilds the rows from
        /// the cached g_files, so toggling does not touch the disk and shows the files found by the
        /// last scan.
        /// </summary>
        private void nToggle_Checked(object sender, RoutedEventArgs e)
        {
            fileListUpdate2Ch_A10();
        }

        /// <summary>
        /// Tells whether the drive of the chosen root is among the drives in driveBits, where bit n
        /// stands for the letter 'A' + n. If it is, the method empties the rows, filePath and
        /// fileListNormal, clears the path label, and clears openDilog so the next load goes
        /// without the folder dialog. With no path chosen yet it returns false.
        /// </summary>
        public bool CheckDevice(int driveBits)
        {
            if (fdlg.SelectedPath.Length != 0)
            {
                string str = fdlg.SelectedPath;

                string str1 = "A";
                string str2 = str.Substring(0, 1);

                UnicodeEncoding ue = new UnicodeEncoding();
                byte[] byteArray1 = ue.GetBytes(str1);
                byte[] byteArray2 = ue.GetBytes(str2);

                int index = 0;
                // The index is the difference of the low UTF-16 bytes, which for letters equals
                // the character difference: 'E' - 'A' = 4, so shift_index = 1 << 4 = 16. A
                // lowercase 'e' gives 36, and C# uses only the low five bits of an int shift
                // count, so that also gives 16.
                int drive_index = byteArray2[index] - byteArray1[index];
                int shift_index = 1 << drive_index;

                if ((shift_index & driveBits) != 0)
                {
                    fileListNormal.Clear();
                    filePath.Clear();
                    dataCollection_normal.Clear();

                    // The label is part of FindButton's control template, so it is fetched with
                    // Template.FindName; this works only after the template has been applied.
                    System.Windows.Controls.Label lbl = (System.Windows.Controls.Label)FindButton.Template.FindName("label1", FindButton);  //게시판에 레이블 붙이기
                    lbl.Content = null;
                    openDilog = false;
                    return true;
                }
            }
            return false;

        }

        /// <summary>
        /// Sorts the list when a column header is clicked: a new header sorts ascending, and the
        /// same header again flips the direction. Because this handler gets every Click that
        /// bubbles inside listView1, anything that is not a header is ignored. The padding header
        /// past the last column is ignored too.
        /// </summary>
        private void GridViewColumnHeaderClickedHandler(object sender, RoutedEventArgs e)
        {

            GridViewColumnHeader headerClicked =
                  e.OriginalSource as GridViewColumnHeader;

            if (headerClicked != null &&
                headerClicked.Role != GridViewColumnHeaderRole.Padding)
            {
                ListSortDirection direction;
                if (headerClicked != _lastHeaderClicked)
                {
                    direction = ListSortDirection.Ascending;
                }
                else
                {

                    if (_lastDirection == ListSortDirection.Ascending)
                    {
                        direction = ListSortDirection.Descending;
                    }
                    else
                    {
                        direction = ListSortDirection.Ascending;
                    }
                }

                // The header text is used as the property to sort by, so column headers must carry
                // the names of F_List properties; the blank header ' ' stands for the Grp
                // property. Clicking a header always calls Sort, not Sort2ch.
                string header = headerClicked.Column.Header as string;

                if (header.Equals(" "))
                {
                    header = "Grp";
                    Sort(header, direction);
                }
                else
                {
                    Sort(header, direction);
                }
                // Ascending uses the 'Name' template and descending the 'Channel' template, both
                // looked up by key in this control's resources.
                if (direction == ListSortDirection.Ascending)
                {
                    headerClicked.Column.HeaderTemplate =
                      Resources["Name"] as DataTemplate;
                }
                else
                {
                    headerClicked.Column.HeaderTemplate =
                      Resources["Channel"] as DataTemplate;
                }

                // Remembered after sorting, so the next click on the same header reverses from
                // this direction.
                _lastHeaderClicked = headerClicked;
                _lastDirection = direction;
            }
        }

        /// <summary>
        /// Sorts the view by one F_List property, then refills fileListNormal in the new row order,
        /// for names with three-letter prefixes (inf, moe, mot, evt). The view is sorted first
        /// because the refill walks listView1.Items, which follows the default view's order. An
        /// empty view returns at once and leaves fileListNormal unchanged. With R_drive set it
        /// rescans the root to find each row's folder; otherwise it uses the lists from the last
        /// scan. Both branches end by sending SelectedIndex through IndexSend.
        /// </summary>
        private void Sort2ch(string sortBy, ListSortDirection direction)
        {
            #region listView1 Sort 
            ICollectionView dataView =
              CollectionViewSource.GetDefaultView(listView1.ItemsSource);

            SortDescription sortDescriptionSort = new SortDescription(sortBy, direction);
            if (dataView.IsEmpty.Equals(true))
            {
                return;
            }

            // Clearing before adding keeps a single sort key; Refresh reapplies the view order to
            // the rows already present.
            dataView.SortDescriptions.Clear();
            dataView.SortDescriptions.Add(sortDescriptionSort);
            dataView.Refresh();

            dataCollection_normal_sort.Clear();
            #endregion

            #region Check R_Drive
            // R_drive branch: one pass per scanned file, and each pass that gets through its
            // checks takes the next row in view order.
            if (R_drive)
            {
                fileListNormal.Clear();
                string[] list = { "0" };
                int seletedItemIndex = 0;

                try
                {
                    // All files under the root whose extension is in fileListFormat. If this scan
                    // throws, the method returns with the view sorted, fileListNormal already
                    // cleared above, and no IndexSend.
                    var query = from f in Directory.GetFiles(fdlg.SelectedPath, "*.*", SearchOption.AllDirectories) where fileListFormat.Contains(f.Split('.').Last().ToLower()) select f;

                    list = query.ToArray<string>();
                }
                catch (Exception e)
                {
                    return;
                }

                //arraylist for finding 1ch file name
                foreach (string s in list)
                {
                    sort_tempString = System.IO.Path.GetFileName(s);
                    // Both tests come down to at least five characters, so Remove(0, 5) cannot
                    // throw.
                    if (sort_tempString.Length >= 3 && sort_tempString.Length >= 5) 
                    {
                        string files = sort_tempString.Substring(0, 3);

                        string tempString2 = sort_tempString.Remove(0, 5);
                        try
                        {
                            // The channel parse for an enabled prefix runs inside the try:
                            // '_I.avi' becomes 'I.avi', and Remove(1, 4) then leaves 'I'. A tail
                            // of fewer than five characters throws, and that scanned file then
                            // takes no row. The row-taking block below runs for every scanned file
                            // that gets through these checks without an exception, whatever its
                            // prefix.
                            if (files.Equals("inf"))
                            {
                                if (nToggle.IsChecked == true)
                                {
                                    string finalString_2ch = tempString2.Substring(tempString2.LastIndexOf('_'));
                                    finalString_2ch = finalString_2ch.Remove(0, 1);
                                    finalString_2ch = finalString_2ch.Remove(1, 4);

                                    if (string.Compare(finalString_2ch, "I", true) == 0
                                        | string.Compare(finalString_2ch, "P", true) == 0
                                        | string.Compare(finalString_2ch, "E", true) == 0
                                        | Information.IsNumeric(finalString_2ch))
                                    {
                                        files = "inf";
                                    }
                                }
                            }

                            else if (files.Equals("moe"))
                            {
                                if (mToggle.IsChecked == true)
                                {
                                    string finalString_2ch2 = tempString2.Substring(tempString2.LastIndexOf('_'));
                                    finalString_2ch2 = finalString_2ch2.Remove(0, 1);
                                    finalString_2ch2 = finalString_2ch2.Remove(1, 4);

                                    if (string.Compare(finalString_2ch2, "I", true) == 0
                                        | string.Compare(finalString_2ch2, "P", true) == 0
                                        | string.Compare(finalString_2ch2, "E", true) == 0
                                        | Information.IsNumeric(finalString_2ch2))
                                    {
                                        files = "moe";
                                    }
                                }
                            }

                            else if (files.Equals("mot"))
                            {
                                if (mToggle.IsChecked == true)
                                {
                                    string finalString_2ch3 = tempString2.Substring(tempString2.LastIndexOf('_'));
                                    finalString_2ch3 = finalString_2ch3.Remove(0, 1);
                                    finalString_2ch3 = finalString_2ch3.Remove(1, 4);

                                    if (string.Compare(finalString_2ch3, "I", true) == 0
                                        | string.Compare(finalString_2ch3, "P", true) == 0
                                        | string.Compare(finalString_2ch3, "E", true) == 0
                                        | Information.IsNumeric(finalString_2ch3))
                                    {
                                        files = "mot";
                                    }
                                }
                            }
                            else if (files.Equals("evt"))
                            {
                                if (eToggle.IsChecked == true)
                                {
                                    string finalString_2ch4 = tempString2.Substring(tempString2.LastIndexOf('_'));
                                    finalString_2ch4 = finalString_2ch4.Remove(0, 1);
                                    finalString_2ch4 = finalString_2ch4.Remove(1, 4);

                                    if (string.Compare(finalString_2ch4, "I", true) == 0
                                        | string.Compare(finalString_2ch4, "P", true) == 0
                                        | string.Compare(finalString_2ch4, "E", true) == 0
                                        | Information.IsNumeric(finalString_2ch4))
                                    {
                                        files = "evt";
                                    }
                                }
                            }


                            // Despite the while, this block runs at most once per scanned file. It
                            // adds the row at the counter to the sort list, finds a scanned file
                            // with the same name to set dir_temp and sort_fullpath, registers the
                            // row with ReadFileName2ch and advances the counter. Once every row
                            // has been taken, the condition fails and later files add nothing.
                            int i = seletedItemIndex;
                            while (i < dataCollection_normal.Count)
                            {
                                #region match 2ch file
                                dataCollection_normal_sort.Add((F_List)listView1.Items[i]);
                                foreach (string str in list)
                                {
                                    F_List tempObj = (F_List)listView1.Items[i];
                                    string temp = System.IO.Path.GetFileName(tempObj.fullpath);
                                    string fName = System.IO.Path.GetFileName(str);
                                    // Names are compared exactly, with case, and the first match
                                    // wins, so two files of the same name in different folders
                                    // both resolve to the first one's folder.
                                    if (temp.Equals(fName))
                                    {
                                        dir_temp = System.IO.Path.GetDirectoryName(str);
                                        sort_fullpath = str;
                                        break;
                                    }

                                }
                                // dataCollection_normal_sort[i] is the row added at the top of
                                // this block, because that list's Count matches the counter.
                                ReadFileName2ch(System.IO.Path.GetFileName(dataCollection_normal_sort[i].fullpath), dataCollection_normal_sort[i].Channel, dir_temp, sort_fullpath, 0);
                                seletedItemIndex++;
                                #endregion
                                break;
                            }
                        }
                        catch (Exception ez)
                        {

                        }
                    }
                }
                // Reports the selection after the refill; the method returns here, so the code
                // below runs only without R_drive.
                IndexSend.Invoke(listView1.SelectedIndex);
                return;
            }
            #endregion

            // Without R_drive the sort rescans the root for paths but otherwise relies on
            // filePath, FileName_Movie and fileListNormal from the last scan. An exception from
            // this scan propagates to the caller.
            string[] list1 = Directory.GetFiles(fdlg.SelectedPath, "*.*", SearchOption.AllDirectories);

            #region turn on channel
            var query1 = from f in list1 where fileListFormat.Contains(f.Split('.').Last().ToLower()) select f;
            #endregion

            string[] paths = query1.ToArray();

            #region Sorting algorithm
            int seletedItemIndex1 = 0;
            ArrayList tempArray = new ArrayList();
            // After these loops, dir_temp is the currentPath of the last fileListNormal entry
            // minus its final character, that is without its trailing backslash: 'E:\normal\'
            // gives 'E:\normal'. The inner loop stops at the first equal name, at the latest entry
            // k itself. An empty fileListNormal leaves dir_temp unchanged.
            for (int i = 0; i < fileListNormal.Count; i++)
            {
                tempArray.Add(fileListNormal[i].frontfileName);
            }
            for (int k = 0; k < fileListNormal.Count; k++)
            {
                for (int m = 0; m < tempArray.Count; m++)
                {
                    if (fileListNormal[k].frontfileName.Equals(tempArray[m]))
                    {
                        dir_temp = fileListNormal[k].currentPath;
                        dir_temp = dir_temp.Remove(dir_temp.Length - 1);
                        break;
                    }
                }
            }

            // Cleared only after dir_temp has been taken from it; the passes below append the new
            // entries.
            fileListNormal.Clear();

            seletedItemIndex1 = 0;

            //arraylist for finding 1ch file name
            foreach (string s in filePath)
            {
                // For each stored path, this scan compares the row at the counter with every
                // stored path's file name. On a match whose full path is also among the scanned
                // files, dir_temp becomes that row's folder and sel_string its first four
                // characters. The for loop never goes beyond its first step: it breaks on the
                // count checks, on a name mismatch, or after the lookup.
                foreach (string s1 in filePath)
                {
                    string tempSs = System.IO.Path.GetFileName(s1);

                    if (tempSs.Length >= 5) 
                    {
                        tempSs.Remove(0, 5);
                        //list add to listview
                        for (int d = 0; d < FileName_Movie.Count; d++)
                        {
                            // Stops when there are no rows, since d is 0 on the first step, or
                            // when the counter has run past the last row.
                            if (listView1.Items.Count.Equals(d) || seletedItemIndex1.Equals(listView1.Items.Count))
                            {
                                break;
                            }
                            F_List tempObj = (F_List)listView1.Items[seletedItemIndex1];
                            string tempfileObj = tempObj.fullpath;
                            string tempStr = System.IO.Path.GetFileName(tempfileObj);

                            if (!tempStr.Equals(tempSs))
                            {
                                break;
                            }
                            foreach (string temp in paths)
                            {
                                if (tempObj.fullpath.Equals(temp))
                                {
                                    dir_temp = System.IO.Path.GetDirectoryName(tempfileObj);
                                    sel_string = tempStr.Substring(0, 4);
                                    break;
                                }
                            }
                            break;
                        }
                    }
                }
                sort_tempString = System.IO.Path.GetFileName(s);

                // The stored path's three-letter prefix picks the branch, and the next row in view
                // order is taken only if that kind's toggle is checked. The while runs once per
                // stored path; a failed toggle check adds nothing and leaves the counter where it
                // was.
                if (sort_tempString.Length >= 3 && sort_tempString.Length >= 5)
                {
                    string files = sort_tempString.Substring(0, 3);
                    sort_tempString.Remove(0, 5);
                    int a = seletedItemIndex1;
                    while (a < dataCollection_normal.Count)
                    {
                        #region Each Similarity search

                        // 'inf' and the parking prefixes register through ReadFileName2ch and
                        // 'evt' through ReadFileName2. sort_fullpath is not assigned in this
                        // branch, so the value left by an earlier R_drive pass is what they
                        // receive.
                        if (files.Equals("inf"))
                        {
                            if (nToggle.IsChecked == false)  //if 2ch setting value is on
                            {
                                break;
                            }

                            dataCollection_normal_sort.Add((F_List)listView1.Items[a]);
                            ReadFileName2ch(System.IO.Path.GetFileName(dataCollection_normal_sort[a].fullpath), dataCollection_normal_sort[a].Channel, dir_temp, sort_fullpath, 0);
                            seletedItemIndex1++;
                            break;
                        }
                        else if (files.Equals("moe"))
                        {
                            if (mToggle.IsChecked == false)  //if 2ch setting value is on
                            {
                                break;
                            }
                            if (mToggle.IsChecked == true)
                            {
                                dataCollection_normal_sort.Add((F_List)listView1.Items[a]);
                                ReadFileName2ch(System.IO.Path.GetFileName(dataCollection_normal_sort[a].fullpath), dataCollection_normal_sort[a].Channel, dir_temp, sort_fullpath, 0);
                                seletedItemIndex1++;
                                break;
                            }
                        }
                        else if (files.Equals("mot"))
                        {
                            if (mToggle.IsChecked == false)  //if 2ch setting value is on
                            {
                                break;
                            }
                            if (mToggle.IsChecked == true)
                            {
                                dataCollection_normal_sort.Add((F_List)listView1.Items[a]);
                                ReadFileName2ch(System.IO.Path.GetFileName(dataCollection_normal_sort[a].fullpath), dataCollection_normal_sort[a].Channel, dir_temp, sort_fullpath, 0);
                                seletedItemIndex1++;
                                break;
                            }
                        }
                        else if (files.Equals("evt"))
                        {
                            if (eToggle.IsChecked == false)  //if 2ch setting value is on
                            {
                                break;
                            }

                            if (eToggle.IsChecked == true)
                            {
                                dataCollection_normal_sort.Add((F_List)listView1.Items[a]);
                                // ReadFileName2 with fileClass 0 gives a rear name only to '2 Ch'
                                // rows, and rows built by fileListUpdate2Ch_A10 hold their file
                                // name in Channel, so these entries get none.
                                ReadFileName2(System.IO.Path.GetFileName(dataCollection_normal_sort[a].fullpath), dataCollection_normal_sort[a].Channel, dir_temp, sort_fullpath, 0);
                                seletedItemIndex1++;
                                break;
                            }
                        }
                        else
                        {
                            break;
                        }
                        #endregion
                    }

                }

            }
#endregion
            // Reports the view's selection, as the R_drive branch does.
            IndexSend.Invoke(listView1.SelectedIndex);
        }

        /// <summary>
        /// Same procedure as Sort2ch for other prefixes: its R_drive branch checks 'drf', 'moe' and
        /// 'evt', and its other branch handles 'drf', 'moe' and 'evt' rows. It also sorts the view
        /// first and returns early on an empty view. It refills fileListNormal through
        /// ReadFileName2ch, or ReadFileName2 for 'evt' rows in the non-R_drive branch, and sends
        /// the selection through IndexSend.
        /// </summary>
        private void Sort2ch_WBD40(string sortBy, ListSortDirection direction)
        {
            #region listView1 Sort 
            ICollectionView dataView =
              CollectionViewSource.GetDefaultView(listView1.ItemsSource);

            SortDescription sortDescriptionSort = new SortDescription(sortBy, direction);
            if (dataView.IsEmpty.Equals(true))
            {
                return;
            }

            dataView.SortDescriptions.Clear();
            dataView.SortDescriptions.Add(sortDescriptionSort);
            dataView.Refresh();

            dataCollection_normal_sort.Clear();
            #endregion

            #region Check R_Drive
            if (R_drive)
            {
                fileListNormal.Clear();
                string[] list = { "0" };
                int seletedItemIndex = 0;

                try
                {
                    // Same recursive scan as in Sort2ch; any exception returns with fileListNormal
                    // cleared and no IndexSend.
                    var query = from f in Directory.GetFiles(fdlg.SelectedPath, "*.*", SearchOption.AllDirectories) where fileListFormat.Contains(f.Split('.').Last().ToLower()) select f;
   
                    list = query.ToArray<string>();
                }
                catch (Exception e)
                {
                    return;
                }

                //arraylist for finding 1ch file name
                foreach (string s in list)
                {
                    sort_tempString = System.IO.Path.GetFileName(s);
                    if (sort_tempString.Length >= 3 && sort_tempString.Length >= 5) 
                    {
                        string files = sort_tempString.Substring(0, 3);

                        string tempString2 = sort_tempString.Remove(0, 5);
                        try
                        {
                            // 'drf' is compared on three characters, so both 'drf0' and 'drf1'
                            // names come here.
                            if (files.Equals("drf"))
                            {
                                if (nToggle.IsChecked == true)
                                {
                                    string finalString_2ch = tempString2.Substring(tempString2.LastIndexOf('_'));
                                    finalString_2ch = finalString_2ch.Remove(0, 1);
                                    finalString_2ch = finalString_2ch.Remove(1, 4);

                                    if (string.Compare(finalString_2ch, "I", true) == 0
                                        | string.Compare(finalString_2ch, "P", true) == 0
                                        | string.Compare(finalString_2ch, "E", true) == 0
                                        | Information.IsNumeric(finalString_2ch))
                                    {
                                        files = "drf";
                                    }
                                }
                            }

                            else if (files.Equals("moe"))
                            {
                                if (mToggle.IsChecked == true)
                                {
                                    string finalString_2ch2 = tempString2.Substring(tempString2.LastIndexOf('_'));
                                    finalString_2ch2 = finalString_2ch2.Remove(0, 1);
                                    finalString_2ch2 = finalString_2ch2.Remove(1, 4);

                                    if (string.Compare(finalString_2ch2, "I", true) == 0
                                        | string.Compare(finalString_2ch2, "P", true) == 0
                                        | string.Compare(finalString_2ch2, "E", true) == 0
                                        | Information.IsNumeric(finalString_2ch2))
                                    {
                                        files = "moe";
                                    }
                                }
                            }
                            else if (files.Equals("evt"))
                            {
                                if (eToggle.IsChecked == true)
                                {
                                    string finalString_2ch4 = tempString2.Substring(tempString2.LastIndexOf('_'));
                                    finalString_2ch4 = finalString_2ch4.Remove(0, 1);
                                    finalString_2ch4 = finalString_2ch4.Remove(1, 4);

                                    if (string.Compare(finalString_2ch4, "I", true) == 0
                                        | string.Compare(finalString_2ch4, "P", true) == 0
                                        | string.Compare(finalString_2ch4, "E", true) == 0
                                        | Information.IsNumeric(finalString_2ch4))
                                    {
                                        files = "evt";
                                    }
                                }

                            }

                            // Takes the next row in view order, once per scanned file, as in
                            // Sort2ch.
                            int i = seletedItemIndex;
                            while (i < dataCollection_normal.Count)
                            {
                                #region match 2ch file
                                dataCollection_normal_sort.Add((F_List)listView1.Items[i]);
                                foreach (string str in list)
                                {
                                    F_List tempObj = (F_List)listView1.Items[i];
                                    string temp = System.IO.Path.GetFileName(tempObj.fullpath);
                                    string fName = System.IO.Path.GetFileName(str);
                                    if (temp.Equals(fName))
                                    {
                                        dir_temp = System.IO.Path.GetDirectoryName(str);
                                        sort_fullpath = str;
                                        break;
                                    }

                                }
                                ReadFileName2ch(System.IO.Path.GetFileName(dataCollection_normal_sort[i].fullpath), dataCollection_normal_sort[i].Channel, dir_temp, sort_fullpath, 0);
                                seletedItemIndex++;
                                #endregion
                                break;
                            }
                        }
                        catch (Exception ez)
                        {

                        }
                    }
                }
                IndexSend.Invoke(listView1.SelectedIndex);
                return;
            }
            #endregion

            string[] list1 = Directory.GetFiles(fdlg.SelectedPath, "*.*", SearchOption.AllDirectories);

            #region turn on channel
            var query1 = from f in list1 where fileListFormat.Contains(f.Split('.').Last().ToLower()) select f;
            #endregion

            string[] paths = query1.ToArray();

            #region Sorting algorithm
            int seletedItemIndex1 = 0;
            ArrayList tempArray = new ArrayList();
            for (int i = 0; i < fileListNormal.Count; i++)
            {
                tempArray.Add(fileListNormal[i].frontfileName);
            }
            for (int k = 0; k < fileListNormal.Count; k++)
            {
                for (int m = 0; m < tempArray.Count; m++)
                {
                    if (fileListNormal[k].frontfileName.Equals(tempArray[m]))
                    {
                        dir_temp = fileListNormal[k].currentPath;
                        // Drops the trailing backslash, leaving the last entry's folder in
                        // dir_temp, as in Sort2ch.
                        dir_temp = dir_temp.Remove(dir_temp.Length - 1);
                        break;
                    }
                }
            }

            fileListNormal.Clear();

            seletedItemIndex1 = 0;

            //arraylist for finding 1ch file name
            foreach (string s in filePath)
            {
                foreach (string s1 in filePath)
                {
                    string tempSs = System.IO.Path.GetFileName(s1);

                    if (tempSs.Length >= 5) 
                    {
                        tempSs.Remove(0, 5);
                        //list add to listview
                        for (int d = 0; d < FileName_Movie.Count; d++)
                        {
                            if (listView1.Items.Count.Equals(d) || seletedItemIndex1.Equals(listView1.Items.Count))
                            {
                                break;
                            }
                            F_List tempObj = (F_List)listView1.Items[seletedItemIndex1];
                            string tempfileObj = tempObj.fullpath;
                            string tempStr = System.IO.Path.GetFileName(tempfileObj);

                            if (!tempStr.Equals(tempSs))
                            {
                                break;
                            }
                            foreach (string temp in paths)
                            {
                                if (tempObj.fullpath.Equals(temp))
                                {
                                    dir_temp = System.IO.Path.GetDirectoryName(tempfileObj);
                                    sel_string = tempStr.Substring(0, 4);
                                    break;
                                }
                            }
                            break;
                        }
                    }
                }
                sort_tempString = System.IO.Path.GetFileName(s);

                if (sort_tempString.Length >= 3 && sort_tempString.Length >= 5)
                {
                    string files = sort_tempString.Substring(0, 3);
                    sort_tempString.Remove(0, 5);
                    int a = seletedItemIndex1;
                    while (a < dataCollection_normal.Count)
                    {
                        #region Each Similarity search

                        // 'drf' rows register through ReadFileName2ch here, so their entries get
                        // no rear file name even when the row is '2 Ch'.
                        if (files.Equals("drf"))
                        {
                            if (nToggle.IsChecked == false)  //if 2ch setting value is on
                            {
                                break;
                            }

                            dataCollection_normal_sort.Add((F_List)listView1.Items[a]);
                            ReadFileName2ch(System.IO.Path.GetFileName(dataCollection_normal_sort[a].fullpath), dataCollection_normal_sort[a].Channel, dir_temp, sort_fullpath, 0);
                            seletedItemIndex1++;
                            break;
                        }
                        else if (files.Equals("moe"))
                        {
                            if (mToggle.IsChecked == false)  //if 2ch setting value is on
                            {
                                break;
                            }
                            if (mToggle.IsChecked == true)
                            {
                                dataCollection_normal_sort.Add((F_List)listView1.Items[a]);
                                ReadFileName2ch(System.IO.Path.GetFileName(dataCollection_normal_sort[a].fullpath), dataCollection_normal_sort[a].Channel, dir_temp, sort_fullpath, 0);
                                seletedItemIndex1++;
                                break;
                            }
                        }
                        else if (files.Equals("evt"))
                        {
                            if (eToggle.IsChecked == false)  //if 2ch setting value is on
                            {
                                break;
                            }

                            if (eToggle.IsChecked == true)
                            {
                                dataCollection_normal_sort.Add((F_List)listView1.Items[a]);
                                ReadFileName2(System.IO.Path.GetFileName(dataCollection_normal_sort[a].fullpath), dataCollection_normal_sort[a].Channel, dir_temp, sort_fullpath, 0);
                                seletedItemIndex1++;
                                break;
                            }
                        }
                        else
                        {
                            break;
                        }
                        #endregion
                    }

                }

            }
            #endregion
            IndexSend.Invoke(listView1.SelectedIndex);
        }

        /// <summary>
        /// Sort variant used by listview_NonOpenDialog_Add, by the column-header handler and at the
        /// end of fileListUpdate. It refills fileListNormal through ReadFileName2, which keeps a
        /// rear file name for rows whose Channel is '2 Ch'. In the R_drive branch every scanned
        /// file that gets through the prefix checks takes the next row. In the other branch the
        /// prefix is read from sel_string, the first four characters of the last row matched in the
        /// name scan.
        /// </summary>
        private void Sort(string sortBy, ListSortDirection direction)
        {
            #region listView1 Sort 
            ICollectionView dataView =
              CollectionViewSource.GetDefaultView(listView1.ItemsSource);

            SortDescription sortDescriptionSort = new SortDescription(sortBy, direction);
            if (dataView.IsEmpty.Equals(true))
            {
                return;
            }

            dataView.SortDescriptions.Clear();
            dataView.SortDescriptions.Add(sortDescriptionSort);
            dataView.Refresh();

            dataCollection_normal_sort.Clear();
            #endregion

            #region Check R_Drive

            if (R_drive)
            {
                fileListNormal.Clear();
                string[] list = { "0" };
                int seletedItemIndex = 0;

                try
                {
                    var query = from f in Directory.GetFiles(fdlg.SelectedPath, "*.*", SearchOption.AllDirectories) where fileListFormat.Contains(f.Split('.').Last().ToLower()) select f;
    
                    list = query.ToArray<string>();
                }
                catch (Exception e)
                {
                    return;
                }

                //arraylist for finding 1ch file name
                foreach (string s in list)
                {
                    sort_tempString = System.IO.Path.GetFileName(s);
                    // At least five characters, so both the four-character prefix and Remove(0, 5)
                    // are safe.
                    if (sort_tempString.Length >= 4 && sort_tempString.Length >= 5) 
                    {
                        string files = sort_tempString.Substring(0, 4);   //string type 's' slicing from 0 to 4

                        string tempString2 = sort_tempString.Remove(0, 5);
                        try
                        {
                            if (files.Equals("drf0"))
                            {
                                if (nToggle.IsChecked == true)
                                {
                                    // Unlike the other prefix checks, the 'drf0' tail is not cut
                                    // with Remove(1, 4), so it is compared whole with its
                                    // extension, for example 'I.avi'.
                                    string finalString_2ch = tempString2.Substring(tempString2.LastIndexOf('_'));
                                    finalString_2ch = finalString_2ch.Remove(0, 1);

                                    if (string.Compare(finalString_2ch, "I", true) == 0
                                        | string.Compare(finalString_2ch, "P", true) == 0
                                        | string.Compare(finalString_2ch, "E", true) == 0
                                        | Information.IsNumeric(finalString_2ch))
                                    {
                                        files = "drf0";
                                    }
                                }
                            }

                            else if (files.Equals("mod"))
                            {
                                if (mToggle.IsChecked == true)
                                {
                                    string finalString_2ch2 = tempString2.Substring(tempString2.LastIndexOf('_'));
                                    finalString_2ch2 = finalString_2ch2.Remove(0, 1);
                                    finalString_2ch2 = finalString_2ch2.Remove(1, 4);

                                    if (string.Compare(finalString_2ch2, "I", true) == 0
                                        | string.Compare(finalString_2ch2, "P", true) == 0
                                        | string.Compare(finalString_2ch2, "E", true) == 0
                                        | Information.IsNumeric(finalString_2ch2))
                                    {
                                        files = "mod0";
                                    }
                                }
                            }
                            else if (files.Equals("evt0"))
                            {
                                if (eToggle.IsChecked == true)
                                {
                                    string finalString_2ch4 = tempString2.Substring(tempString2.LastIndexOf('_'));
                                    finalString_2ch4 = finalString_2ch4.Remove(0, 1);
                                    finalString_2ch4 = finalString_2ch4.Remove(1, 4);

                                    if (string.Compare(finalString_2ch4, "I", true) == 0
                                        | string.Compare(finalString_2ch4, "P", true) == 0
                                        | string.Compare(finalString_2ch4, "E", true) == 0
                                        | Information.IsNumeric(finalString_2ch4))
                                    {
                                        files = "evt0";
                                    }
                                }

                            }

                            int i = seletedItemIndex;
                            while (i < dataCollection_normal.Count)
                            {
                                #region match 2ch file
                                // Takes the next row in view order. ReadFileName2, at the end of
                                // this block, builds the rear name for two-channel rows from the
                                // Channel passed in.
                                dataCollection_normal_sort.Add((F_List)listView1.Items[i]);
                                foreach (string str in list)
                                {
                                    F_List tempObj = (F_List)listView1.Items[i];
                                    string temp = System.IO.Path.GetFileName(tempObj.fullpath);
                                    string fName = System.IO.Path.GetFileName(str);
                                    if (temp.Equals(fName))
                                    {
                                        dir_temp = System.IO.Path.GetDirectoryName(str);
                                        sort_fullpath = str;
                                        break;
                                    }

                                }
                                // ReadFileName2 adds nothing for names shorter than four
                                // characters, and then fileListNormal has one entry fewer than the
                                // rows.
                                ReadFileName2(System.IO.Path.GetFileName(dataCollection_normal_sort[i].fullpath), dataCollection_normal_sort[i].Channel, dir_temp, sort_fullpath, 0);
                                seletedItemIndex++;
                                #endregion
                                break;
                            }
                        }
                        catch (Exception ez)
                        {

                        }
                    }
                }
                IndexSend.Invoke(listView1.SelectedIndex);
                return;
            }
            #endregion

            string[] list1 = Directory.GetFiles(fdlg.SelectedPath, "*.*", SearchOption.AllDirectories);

            #region turn on channel
            var query1 = from f in list1 where fileListFormat.Contains(f.Split('.').Last().ToLower()) select f;
            #endregion

            string[] paths = query1.ToArray();

            #region Sorting algorithm
            int seletedItemIndex1 = 0;
            ArrayList tempArray = new ArrayList();
            for (int i = 0; i < fileListNormal.Count; i++)
            {
                tempArray.Add(fileListNormal[i].frontfileName);
            }
            for (int k = 0; k < fileListNormal.Count; k++)
            {
                for (int m = 0; m < tempArray.Count; m++)
                {
                    if (fileListNormal[k].frontfileName.Equals(tempArray[m]))
                    {
                        dir_temp = fileListNormal[k].currentPath;
                        dir_temp = dir_temp.Remove(dir_temp.Length - 1);
                        break;
                    }
                }
            }

            fileListNormal.Clear();

            seletedItemIndex1 = 0;

            //arraylist for finding 1ch file name
            foreach (string s in filePath)
            {
                foreach (string s1 in filePath)
                {
                    string tempSs = System.IO.Path.GetFileName(s1);

                    if (tempSs.Length >= 5) 
                    {
                        
                        tempSs.Remove(0, 5);
                        //list add to listview
                        for (int d = 0; d < FileName_Movie.Count; d++)
                        {
                            if (listView1.Items.Count.Equals(d) || seletedItemIndex1.Equals(listView1.Items.Count))
                            {
                                break;
                            }
                            F_List tempObj = (F_List)listView1.Items[seletedItemIndex1];
                            string tempfileObj = tempObj.fullpath;
                            string tempStr = System.IO.Path.GetFileName(tempfileObj);

                            if (!tempStr.Equals(tempSs))
                            {
                                break;
                            }
                            foreach (string temp in paths)
                            {
                                if (tempObj.fullpath.Equals(temp))
                                {
                                    dir_temp = System.IO.Path.GetDirectoryName(tempfileObj);
                                    sel_string = tempStr.Substring(0, 4);
                                    break;
                                }
                            }
                            break;
                        }
                    }
                }
                sort_tempString = System.IO.Path.GetFileName(s);

                // The branch here comes from sel_string, set by the name scan above, not from the
                // stored path's own prefix. sel_string must have been set by some earlier match,
                // in this call or in a previous sort.
                if (sort_tempString.Length >= 5)
                {
                    sort_tempString.Remove(0, 5);
                    int a = seletedItemIndex1;
                    while (a < dataCollection_normal.Count)
                    {
                        #region Each Similarity search

                        if (sel_string.Equals("drf0"))  
                        {
                            if (nToggle.IsChecked == false)  //if 2ch setting value is on
                            {
                                break;
                            }

                            dataCollection_normal_sort.Add((F_List)listView1.Items[a]);
                            ReadFileName2(System.IO.Path.GetFileName(dataCollection_normal_sort[a].fullpath), dataCollection_normal_sort[a].Channel, dir_temp, sort_fullpath, 0);
                            seletedItemIndex1++;
                            break;
                        }
                        else if (sel_string.Equals("mod0"))
                        {
                            if (mToggle.IsChecked == false)  //if 2ch setting value is on
                            {
                                break;
                            }
                            if (mToggle.IsChecked == true)
                            {
                                dataCollection_normal_sort.Add((F_List)listView1.Items[a]);
                                ReadFileName2(System.IO.Path.GetFileName(dataCollection_normal_sort[a].fullpath), dataCollection_normal_sort[a].Channel, dir_temp, sort_fullpath, 0);
                                seletedItemIndex1++;
                                break;
                            }
                        }
                        else if (sel_string.Equals("evt0"))
                        {
                            if (eToggle.IsChecked == false)  //if 2ch setting value is on
                            {
                                break;
                            }

                            if (eToggle.IsChecked == true)
                            {
                                dataCollection_normal_sort.Add((F_List)listView1.Items[a]);
                                ReadFileName2(System.IO.Path.GetFileName(dataCollection_normal_sort[a].fullpath), dataCollection_normal_sort[a].Channel, dir_temp, sort_fullpath, 0);
                                seletedItemIndex1++;
                                break;
                            }
                        }
                        else
                        {
                            break;
                        }
                        #endregion
                    }

                }

            }
            #endregion
            // Sends the view's selection, as the other sorts do.
            IndexSend.Invoke(listView1.SelectedIndex);
        }

        // googl map setting & data
        public void NavigatePage()
        {
            // Loads the map page HTMLPage2.htm through an application pack URI as content of the
            // application and hands its stream to the browser. mapInfo's script call needs this
            // page to be loaded.
            System.Uri target_uri = new Uri("pack://application:,,,/HTMLPage2.htm");
            System.IO.Stream stream = System.Windows.Application.GetContentStream(target_uri).Stream;
            webBrowser1.NavigateToStream(stream);
        }

        /// <summary>
        /// Moves the map to the GPS sample for second sec. A sample with an empty latitude or
        /// longitude falls back to the sample at map_lastIndex. Otherwise the sample is used,
        /// signed by hemisphere, and remembered in map_lastIndex. The resulting strings are kept in
        /// latitude and longitude and passed to the page's callMe function.
        /// </summary>
        public void mapInfo(HD_BlackBoxSensorData.HD_SensorData bbdParse, int sec) {
            // sec must be a valid index, 0 to Count - 1; any other value does nothing, not even a
            // script call.
            if (sec < bbdParse.gpsdataList.Count && sec >= 0)
            {
                // The '|' evaluates both tests; either coordinate being empty is enough to use the
                // fallback.
                if (bbdParse.gpsdataList[sec].GPS_latitude == "" | bbdParse.gpsdataList[sec].GPS_longitude == "")
                {
                    // map_lastIndex starts at 0 and is set only from a valid entry, so before any
                    // fix the first entry is used even if it is empty. Its hemisphere signs are
                    // applied as below.
                    if (bbdParse.gpsdataList.Count > map_lastIndex)
                    {
                        latitude = ("S".Equals(bbdParse.gpsdataList[map_lastIndex].GPS_latitude_NS) ? "-" : "")
                            + bbdParse.gpsdataList[map_lastIndex].GPS_latitude;
                        longitude = ("W".Equals(bbdParse.gpsdataList[map_lastIndex].GPS_longitude_EW) ? "-" : "")
                            + bbdParse.gpsdataList[map_lastIndex].GPS_longitude;
                    }
                }
                else
                {
                    // south is negative
                    if (bbdParse.gpsdataList[sec].GPS_latitude_NS.Equals("S"))
                    {
                        // Latitude '37.5' with 'S' becomes '-37.5'; longitude with 'W' is handled
                        // the same way below.
                        latitude = "-" + bbdParse.gpsdataList[sec].GPS_latitude;
                    }
                    else
                    {
                        latitude = bbdParse.gpsdataList[sec].GPS_latitude;
                    }

                    // west is negative
                    if (bbdParse.gpsdataList[sec].GPS_longitude_EW.Equals("W"))
                    {
                        longitude = "-" + bbdParse.gpsdataList[sec].GPS_longitude;
                    }
                    else
                    {
                        longitude = bbdParse.gpsdataList[sec].GPS_longitude;
                    }

                    // Later samples with an empty coordinate show this position again.
                    map_lastIndex = sec;
                }

                try
                {
                    // callMe receives latitude and longitude as two string arguments. Any
                    // exception from the script call is ignored, so the map keeps what it showed
                    // before while the fields already hold the new values.
                    webBrowser1.InvokeScript("callMe", new object[]
                        {
                            latitude, longitude
                        });
                }
                catch
                {

                }
            }
        }

        /// <summary>
        /// Starts a card or folder search, unless the host has flagged playback in nowPlaying, in
        /// which case it only shows a warning.
        /// </summary>
        private void FindButton_Click(object sender, RoutedEventArgs e)
        {
            start_sort = true;
            if (nowPlaying)
            {
                // The warning runs on a new thread, with a TopMost Windows Forms form as its owner
                // so it stays in front, and the click handler returns at once.
                ThreadStart start = () =>
                {
                    var form = new System.Windows.Forms.Form { TopMost = true };
                    System.Windows.Forms.MessageBox.Show(form, GetResourceString("STR_BB_MSG_STRING_11"));
                };
                new Thread(start).Start();
            }
            else
            {
                // The model name is read again here. mInfo is created if still missing, for
                // SearchConfigFIle, and the format list is reset before searching.
                getModelName();
                if (mInfo == null)
                {
                    mInfo = new BBLangRes.UserControl1();
                }

                fileListFormat = new string[] { "avi" };

                // false selects the search that qualifies a card by its config file.
                SearchSDCardFromPath(false); //open folder
            }
        }


        //open folder
        private void SearchSDCardFromPath(bool isPath)
        {
            // Picks the folder to load from removable drives that are ready. With isPath set, a
            // card qualifies when its root has a folder named normal, parking or event, in any
            // case; otherwise it qualifies when its root holds the model's config file. A single
            // qualifying card is loaded, without the dialog when openDilog is false. No card, or
            // several, leads to the folder dialog. Several outcomes also set R_drive, which
            // selects the rescanning branch of the sorts.
            if (isPath)
            {
                ArrayList detectedSD = new ArrayList();

                // Only drives that report Removable and IsReady count as cards.
                string[] logicaldrives = Directory.GetLogicalDrives();
                foreach (string dr in logicaldrives)
                {
                    DriveInfo di = new DriveInfo(dr);
                    if (di.DriveType == DriveType.Removable && di.IsReady)
                    {
                        detectedSD.Add(dr);
                    }
                }

                // These lists are emptied before any outcome. A cancelled dialog therefore leaves
                // the old rows on screen with these lists empty.
                FileName_Movie.Clear();
                drf1_Compare_ArrayList.Clear();
                drf0_Compare_ArrayList.Clear();

                if (detectedSD.Count == 1)
                {
                    bool normal_found = false;
                    bool parking_found = false;
                    bool event_found = false;

                    foreach (string s in detectedSD)
                    {
                        usb_Directory = Directory.GetDirectories(s);
                        foreach (string temp in usb_Directory)
                        {
                            if (temp.Length >= 3)
                            {
                                // Top-level directories look like 'E:\normal'; removing the
                                // three-character root 'E:\' leaves 'normal'.
                                string tempstr_usb = temp.Remove(0, 3);

                                if (String.Compare(tempstr_usb, "normal", true) == 0)
                                {
                                    normal_found = true;
                                }
                                else if (String.Compare(tempstr_usb, "parking", true) == 0)
                                {
                                    parking_found = true;
                                }
                                else if (String.Compare(tempstr_usb, "event", true) == 0)
                                {
                                    event_found = true;
                                }
                            }
                        }

                        if (normal_found || parking_found || event_found)
                        {
                            // This loop runs once for each ready removable logical drive, but
                            // every pass loads s, the single detected card.
                            foreach (string dr in logicaldrives)
                            {
                                DriveInfo di = new DriveInfo(dr);
                                if (di.DriveType == DriveType.Removable && di.IsReady)
                                {
                                    fdlg.SelectedPath = s;
                                    R_drive = true;
                                    cfgFileExist = SearchConfigFIle(s);
                                    SendConfigFileName(cfgFilePath);
                                    // openDilog false means load straight away. After this it is
                                    // true, so a later search shows the dialog, opening at the
                                    // card.
                                    if (openDilog.Equals(false))
                                    {
                                        listview_NonOpenDialog_Add();
                                        openDilog = true;
                                    }
                                    else
                                    {
                                        openDilog = true;
                                        listviewItemAdd();
                                    }
                                }
                            }

                        }
                        else
                        {
                            // No recognised folder: warn, then let the user choose a folder in the
                            // dialog. If either message resource is missing, FindResource throws
                            // and a fixed retry message is shown instead of the dialog.
                            try
                            {
                                var message = (string)FindResource("STR_BB_MSG_STRING_12");
                                var caption = (string)FindResource("STR_BB_MSG_STRING_13");
                                var btn = MessageBoxButton.OK;
                                var icon = MessageBoxImage.Warning;
                                MessageBox.Show(message, caption, btn, icon);
                                openDilog = true;
                                listviewItemAdd();
                            }
                            catch (Exception e)
                            {
                                MessageBox.Show("다시 시도해 주세요");
                            }
                        }
                    }
                }
                else if (detectedSD.Count >= 2)
                {
                    // With several cards each is checked on its own, the flags being reset per
                    // card, and only ready cards with a recognised folder are kept.
                    bool normal_found = false;
                    bool parking_found = false;
                    bool event_found = false;
                    ArrayList searchDrives = new ArrayList();

                    foreach (string s in detectedSD)
                    {
                        usb_Directory = Directory.GetDirectories(s);
                        normal_found = false;
                        parking_found = false;
                        event_found = false;

                        foreach (string temp in usb_Directory)
                        {
                            if (temp.Length >= 3)
                            {
                                string tempstr_usb = temp.Remove(0, 3);

                                if (String.Compare(tempstr_usb, "normal", true) == 0)
                                {
                                    normal_found = true;
                                }
                                else if (String.Compare(tempstr_usb, "parking", true) == 0)
                                {
                                    parking_found = true;
                                }
                                else if (String.Compare(tempstr_usb, "event", true) == 0)
                                {
                                    event_found = true;
                                }
                            }
                        }

                        if (normal_found || parking_found || event_found)
                        {
                            DriveInfo di2 = new DriveInfo(s);
                            if (di2.IsReady)
                            {
                                searchDrives.Add(s);
                            }
                        }
                    }

                    // No card qualifies: R_drive is set and the dialog is shown.
                    if (searchDrives.Count == 0)
                    {
                        R_drive = true;
                        openDilog = true;
                        listviewItemAdd();
                    }
                    else if (searchDrives.Count == 1)
                    {
                        // Exactly one card qualifies: it is loaded without the dialog, whatever
                        // openDilog was, and openDilog is then set so a later search shows it.
                        fdlg.SelectedPath = searchDrives[0].ToString();
                        R_drive = true;
                        cfgFileExist = SearchConfigFIle(searchDrives[0].ToString());
                        SendConfigFileName(cfgFilePath);
                        listview_NonOpenDialog_Add();
                        openDilog = true;
                    }
                    else
                    {
                        openDilog = true;
                        listviewItemAdd();
                    }
                }
                else
                {
                    // No ready removable drive at all: the dialog is shown.
                    openDilog = true;
                    R_drive = true;
                    listviewItemAdd();
                }

                isDataLoad = true;
            }
            else
            {
                // Config-file search: the same drive detection, but a card qualifies by holding
                // the model's config file in its root.
                ArrayList detectedSD = new ArrayList();

                string[] logicaldrives = Directory.GetLogicalDrives();
                foreach (string dr in logicaldrives)
                {
                    DriveInfo di = new DriveInfo(dr);
                    if (di.DriveType == DriveType.Removable && di.IsReady)
                    {
                        detectedSD.Add(dr);
                    }
                }
                FileName_Movie.Clear();
                drf1_Compare_ArrayList.Clear();
                drf0_Compare_ArrayList.Clear();

                // No card: R_drive is still set and the dialog is shown.
                if (detectedSD.Count == 0)
                {
                    openDilog = true;
                    R_drive = true;
                    listviewItemAdd();
                }
                else if (detectedSD.Count == 1)
                {
                    foreach (string dr in detectedSD)
                    {
                        DriveInfo di = new DriveInfo(dr);
                        if (di.DriveType == DriveType.Removable && di.IsReady)
                        {
                            fdlg.SelectedPath = dr;
                            R_drive = true;
                            cfgFileExist = SearchConfigFIle(dr);
                            SendConfigFileName(cfgFilePath);
                            // Config found: load straight away or through the dialog depending on
                            // openDilog, as in the folder search. Otherwise warn and show the
                            // dialog.
                            if (cfgFileExist == 1)
                            {
                                if (openDilog.Equals(false))
                                {
                                    listview_NonOpenDialog_Add();
                                    openDilog = true;
                                }
                                else
                                {
                                    openDilog = true;
                                    listviewItemAdd();
                                }
                            }
                            else
                            {
                                try
                                {
                                    var message = (string)FindResource("STR_BB_MSG_STRING_12");
                                    var caption = (string)FindResource("STR_BB_MSG_STRING_13");
                                    var btn = MessageBoxButton.OK;
                                    var icon = MessageBoxImage.Warning;
                                    MessageBox.Show(message, caption, btn, icon);
                                    openDilog = true;
                                    listviewItemAdd();
                                }
                                catch (Exception e)
                                {
                                    MessageBox.Show("다시 시도해 주세요");
                                }
                            }
                        }
                    }
                }
                else
                {
                    // Several cards: only the ready removable ones holding the config file are
                    // collected.
                    ArrayList ConfigSearch = new ArrayList();
                    foreach (string dr in detectedSD)
                    {
                        DriveInfo di = new DriveInfo(dr);
                        if (di.IsReady)
                        {
                            if (di.DriveType == DriveType.Removable)
                            { 
                                int configExist = SearchConfigFIle(dr);
                                if (configExist == 1)
                                {
                                    ConfigSearch.Add(dr);
                                }
                            }
                        }
                    }

                    // None holds the config file: the dialog is shown.
                    if (ConfigSearch.Count == 0)
                    {
                        R_drive = true;
                        openDilog = true;
                        listviewItemAdd();
                    }
                    else if (ConfigSearch.Count == 1)
                    {
                        // The card is searched again, since the loop above left cfgFilePath at the
                        // last drive it looked at.
                        SearchConfigFIle(ConfigSearch[0].ToString());
                        fdlg.SelectedPath = ConfigSearch[0].ToString();
                        R_drive = true;
                        // Set to 1 directly, since this card was just found to hold the file.
                        cfgFileExist = 1;
                        SendConfigFileName(cfgFilePath);
                        if (openDilog.Equals(false))
                        {
                            listview_NonOpenDialog_Add();
                            openDilog = true;
                        }
                        else
                        {
                            openDilog = true;
                            listviewItemAdd();
                        }
                    }
                    else
                    {
                        // More than one card holds a config file: the user picks one in the
                        // dialog.
                        openDilog = true;
                        listviewItemAdd();
                    }
                }
                isDataLoad = true;
            }
        }

        /// <summary>
        /// Looks only at the top level of path for the config file of the current model type. It
        /// returns 1 with cfgFilePath set to the file's full path, or -1 with cfgFilePath set to
        /// path. Model types '2_WBD20' and '2_WBE60' look for config.dat and every other type for
        /// setup.cfg. mInfo must exist before the call; an empty folder returns -1.
        /// </summary>
        private int SearchConfigFIle(string path)
        {
            //Directory에서 바로 읽어들이기
            string[] list = Directory.GetFiles(path); 

            foreach (string files in list)
            {
                // The type lookup sits inside the loop, so the registry is read again for each
                // file in the folder.
                if (mInfo.inModelNameOutType(getModelName()).CompareTo("2_WBD20") == 0 
                    || mInfo.inModelNameOutType(getModelName()).CompareTo("2_WBE60") == 0)
                {
                    // The match is a string compare against path + name that ignores case, as the
                    // file system does, so path must already end with a backslash. A drive root
                    // such as "E:\" works as is; listviewItemAdd appends the backslash for chosen
                    // folders.
                    if (files.Equals(path + "config.dat", StringComparison.OrdinalIgnoreCase)) //win 10에서 다음과 같이 인식한다.
                    {
                        cfgFilePath = files;
                        return 1;
                    }
                }
                else
                {
                    if (files.Equals(path + "setup.cfg", StringComparison.OrdinalIgnoreCase)) //win 10에서 다음과 같이 인식한다.
                    {
                        cfgFilePath = files;
                        return 1;
                    }
                }
            }

            // Not found: the searched folder stands in for the file name in cfgFilePath, and the
            // caller passes it on to SendConfigFileName.
            cfgFilePath = path;
            return -1;
        }

        // for listview binding
        private void listview_NonOpenDialog_Add()
        {
            // Loads the folder in fdlg.SelectedPath without the dialog. It refreshes filelist and
            // paths, scans the tree into g_files and rebuilds the rows, then shows the path in the
            // button label. It does not search for the config file itself. The Sort after the
            // rebuild sorts the view again and replaces fileListNormal once more, this time
            // through ReadFileName2.
            fileListNormal.Clear();
            dataCollection_normal.Clear();

            filelist = Directory.GetFiles(fdlg.SelectedPath);

            paths = Directory.GetDirectories(fdlg.SelectedPath);

            // The extension is the lowercased text after the last '.' of the full path; a path
            // with no '.' is compared as a whole.
            var query = from f in Directory.GetFiles(fdlg.SelectedPath, "*.*", SearchOption.AllDirectories) where fileListFormat.Contains(f.Split('.').Last().ToLower()) select f;

            g_files = query.ToArray<string>();  //최근 현황
            
            if (mInfo == null)
            {
                mInfo = new BBLangRes.UserControl1();
            }

            fileListUpdate2Ch_A10();
            Sort("sortingName", ListSortDirection.Ascending);

            System.Windows.Controls.Label lbl = (System.Windows.Controls.Label)FindButton.Template.FindName("label1", FindButton);  //게시판에 레이블 붙이기
            lbl.Content = fdlg.SelectedPath;
            
        }

        /// <summary>
        /// Loads a folder picked in the dialog, or, when openDilog is false, the current
        /// fdlg.SelectedPath without a dialog. On OK it clears the rows, looks for the config file
        /// in that folder and sends the result to the host, scans the tree into g_files and
        /// rebuilds the rows. On Cancel nothing changes. openDilog is false afterwards either way.
        /// </summary>
        private void listviewItemAdd()
        {
            if (openDilog)
            {
                result = fdlg.ShowDialog();
                openDilog = false;
            }
            else
            {
                // Reloads of the current folder, as after a delete, skip the dialog and go on as
                // if OK had been pressed.
                result = System.Windows.Forms.DialogResult.OK;
            }

            #region SD card open - 폴더 정리
            // open folder(TXT)
            if (result == System.Windows.Forms.DialogResult.OK)
            {
                fileListNormal.Clear();
                filePath.Clear();
                dataCollection_normal.Clear();
                filelist = Directory.GetFiles(fdlg.SelectedPath);
                // SearchConfigFIle matches path plus file name, so a backslash is added when
                // missing: 'D:\videos' becomes 'D:\videos\', while a root such as 'E:\' is used as
                // it is.
                cfgFileExist = SearchConfigFIle(fdlg.SelectedPath[fdlg.SelectedPath.Length - 1] == '\\' ? fdlg.SelectedPath : fdlg.SelectedPath + "\\");
                SendConfigFileName(cfgFilePath);

                paths = Directory.GetDirectories(fdlg.SelectedPath);

                try
                {
                    // filters by video file format
                    var vedioFormat = from fx in Directory.GetFiles(fdlg.SelectedPath, "*.*", SearchOption.AllDirectories) where fileListFormat.Contains(fx.Split('.').Last().ToLower()) select fx;

                    g_files = vedioFormat.ToArray<string>();  //최근 현황
                }
                catch (UnauthorizedAccessException me)
                {
                    // Only access errors are caught here. The label is cleared and a message
                    // shown; the rows, already cleared above, stay empty, and g_files keeps the
                    // previous scan.
                    System.Windows.Controls.Label lbl1 = (System.Windows.Controls.Label)FindButton.Template.FindName("label1", FindButton);  //게시판에 레이블 붙이기
                    lbl1.Content = "";
                    System.Windows.MessageBox.Show(GetResourceString("STR_BB_MSG_STRING_14"));
                    return;
                }

                   if (mInfo == null)
                   {
                       mInfo = new BBLangRes.UserControl1();
                   }

                   // Unlike listview_NonOpenDialog_Add, no second Sort follows, so fileListNormal
                   // is the one Sort2ch builds.
                   fileListUpdate2Ch_A10();

                    System.Windows.Controls.Label lbl = (System.Windows.Controls.Label)FindButton.Template.FindName("label1", FindButton);  //게시판에 레이블 붙이기
                    lbl.Content = fdlg.SelectedPath;
            }
            else
            {
                return;
            }
            #endregion

            // Reached only after an OK result; a cancelled or failed load leaves isDataLoad as it
            // was.
            isDataLoad = true;
        }

        /// <summary>
        /// Selects the item at the given index when the list view number is 0.
        /// </summary>
        /// <param name="listView">
        /// list view number (0 - listView1)
        /// </param>
        /// <param name="index">
        /// item index to select
        /// </param>
        public void SetCurrentTabItemPosition(int listView, int index)
        {
            // Setting SelectedIndex to a different value raises listView1_SelectionChanged and so
            // FilelistClick. Any list number other than 0 is ignored.
            switch (listView)
            {
                case 0:
                    listView1.SelectedIndex = index;
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Returns the index of the currently selected item.
        /// </summary>
        public int GetCurrentTabItemPosition()
        {
            // -1 when no row is selected. The index counts rows in view order, that is after
            // sorting.
            return listView1.SelectedIndex;
        }

        //calculate time the NOW. -- drf0_xxx file read.
        public void ReadFileName(string fileName, string rearCamera, string dName, int fileClass)
        {
            // Appends one fileListNormal entry: the folder with a backslash added, the front name
            // and, for two-channel rows, a rear name; no full path is stored. Class 0 switches the
            // 0 in drf0, mod0 or evt0 to 1 for the rear name. Classes 1 and 2 first rename the
            // front file to mod0_ or evt0_ when the model type is 1_HD with an I/P .mp4 tail or
            // 1_FHD with an I/P .avi tail, then build a mod1_ or evt1_ rear name. Any other class
            // adds nothing.
            if (mInfo == null)
            {
                mInfo = new BBLangRes.UserControl1();
            }

            string model_name = getModelName();
            switch (fileClass)
            {
                case 0:      // 1ch file setting (drf0; for normal, mod0; for motion, evt0; for event)
                    FileListNormal fileListNormal1 = new FileListNormal();
                    fileListNormal1.currentPath = dName + "\\";
                    fileListNormal1.frontfileName = fileName;
                    if (rearCamera == "2 Ch")
                    {
                        // A '2 Ch' row needs a name of at least four characters; with any other
                        // prefix the rear name is left unassigned.
                        string dir_temp_name = fileName.Substring(0, 4);
                        if (dir_temp_name.Equals("drf0"))
                        {
                            string mov_temp_name = fileName.Remove(0, 4);
                            // 'drf0_x_I.avi' gives the rear name 'drf1_x_I.avi'.
                            fileListNormal1.rearfileName = "drf1" + mov_temp_name;
                        }
                        else if (dir_temp_name.Equals("mod0"))
                        {
                            string mot_temp_name = fileName.Remove(0, 4);
                            fileListNormal1.rearfileName = "mod1" + mot_temp_name;
                        }
                        else if (dir_temp_name.Equals("evt0"))
                        {
                            string event_temp_name = fileName.Remove(0, 4);
                            fileListNormal1.rearfileName = "evt1" + event_temp_name;
                        }
                    }
                    else
                    {
                        fileListNormal1.rearfileName = null;
                    }
                    this.fileListNormal.Add(fileListNormal1);
                    break;

                case 1:         // 2ch movie file setting (mod0)
                    FileListNormal fileListNormal2 = new FileListNormal();
                    fileListNormal2.currentPath = dName + "\\";
                    // n is the tail after the last '_', for example 'I.mp4'; a name without '_'
                    // makes Substring throw.
                    string n = fileName.Substring(fileName.LastIndexOf('_'));     //option1(Blackbox OS19.08 ver.1.86).. mod0_20180101_000008_10_I , IPE
                    n = n.Remove(0, 1);
                    if (mInfo.inModelNameOutType(model_name).CompareTo("1_HD") == 0)
                    {
                        if (n.Equals("I.mp4") | n.Equals("P.mp4"))
                        {
                            // The first five characters are replaced with 'mod0_', so
                            // 'drf0_x_I.mp4' becomes 'mod0_x_I.mp4'.
                            fileName = fileName.Remove(0, 5);               //remove "drf0"
                            fileName = "mod0_" + fileName;
                        }
                    }
                    else if (mInfo.inModelNameOutType(model_name).CompareTo("1_FHD") == 0)
                    {
                        if (n.Equals("I.avi")| n.Equals("P.avi"))
                        {
                            fileName = fileName.Remove(0, 5);               //remove "drf0"
                            fileName = "mod0_" + fileName;
                        }
                    }
                        fileListNormal2.frontfileName = fileName;
                    if (rearCamera == "2 Ch")
                    {
                        // For '2 Ch' the rear name is 'mod1_' plus the front name from its sixth
                        // character on; the assignment after the if sets that value whatever the
                        // prefix.
                        string n1 = fileName.Remove(0, 5);
                        string reartemp = fileName.Substring(0, 5);
                        if (reartemp.Equals("mod0_"))
                        {
                            fileListNormal2.rearfileName = "mod1_" + n1;
                        }
                        string n2 = fileName.Remove(0, 5);
                        fileListNormal2.rearfileName = "mod1_" + n2;
                    }
                    else
                    {
                        fileListNormal2.rearfileName = null;
                    }
                    this.fileListNormal.Add(fileListNormal2);
                    break;

                case 2:         // 2ch movie file setting (evt0)
                    // Class 2 follows class 1 with evt0_ and evt1_ in place of mod0_ and mod1_.
                    FileListNormal fileListNormal3 = new FileListNormal();
                    fileListNormal3.currentPath = dName + "\\";
                    string l = fileName.Substring(fileName.LastIndexOf('_'));      //option1(Blackbox OS19.08 ver.1.86). evt0 _2018~~ _10_E (IPE), make modification mode
                    l = l.Remove(0, 1);
                    if (mInfo.inModelNameOutType(model_name).CompareTo("1_HD") == 0)
                    {
                        if (l.Equals("I.mp4") | l.Equals("P.mp4"))
                        {
                            fileName = fileName.Remove(0, 5);               //remove "drf0"
                            fileName = "evt0_" + fileName;
                        }
                    }
                    else if (mInfo.inModelNameOutType(model_name).CompareTo("1_FHD") == 0)
                    {
                        if (l.Equals("I.avi") | l.Equals("P.avi"))
                        {
                            fileName = fileName.Remove(0, 5);               //remove "drf0"
                            fileName = "evt0_" + fileName;
                        }
                    }
                    fileListNormal3.frontfileName = fileName;
                    if (rearCamera == "2 Ch")
                    {
                        string n1 = fileName.Remove(0, 5);
                        string reartemp = fileName.Substring(0, 5);
                        if (reartemp.Equals("evt0_"))
                        {
                            fileListNormal3.rearfileName = "evt1_" + n1;
                        }
                        string n2 = fileName.Remove(0, 5);
                        fileListNormal3.rearfileName = "evt1_" + n2;
                    }
                    else
                    {
                        fileListNormal3.rearfileName = null;
                    }
                    this.fileListNormal.Add(fileListNormal3);
                    break;
            }
        }

        //calculate time the NOW. -- drf0_xxx file read.
        public void ReadFileName2ch(string fileName, string rearCamera, string dName, string fullpath, int fileClass)
        {
            // Appends a fileListNormal entry for a row met during a scan or a sort: the folder
            // ends with exactly one backslash, the front name and full path are stored, and the
            // rear file name is always null.
            FileListNormal fileListNormal1 = new FileListNormal();
            string dirTemp;
            //  D:\x.mp4
            if (dName.Length == 3)
            {
                // A three-character dName ending in ':\' is a drive root that already has its
                // backslash. 'E:\' stays as it is, while 'E:\a' and 'E:' get one added, giving
                // 'E:\a\' and 'E:\'.
                string dirTemp2 = dName.Substring(1, dName.Length - 1);
                if (dirTemp2.CompareTo(":\\") == 0)
                {
                    dirTemp = dName;
                }
                else
                {
                    dirTemp = dName + "\\";
                }
            }
            else
            {
                dirTemp = dName + "\\";
            }
            fileListNormal1.currentPath = dirTemp;
            fileListNormal1.frontfileName = fileName;
            fileListNormal1.fullpath = fullpath;
            fileListNormal1.rearfileName = null;

            this.fileListNormal.Add(fileListNormal1);
        }

        //calculate time the NOW. -- drf0_xxx file read.
        public void ReadFileName2(string fileName, string rearCamera, string dName, string fullpath, int fileClass)
        {
            // 계기판 exception..
            if (fileName.Length < 4)
            {
                return;
            }

            // Like ReadFileName2ch, it gives the folder exactly one trailing backslash and records
            // the front name and full path, but it also builds a rear file name for rows whose
            // Channel is '2 Ch'. Names shorter than four characters return before anything is
            // added. Every call in this class passes fileClass 0.
            string currentPath;

            if (dName.Length == 3)
            {
                string check_driver = dName.Substring(1, dName.Length - 1);
                if (check_driver.CompareTo(":\\") == 0)
                {
                    currentPath = dName;
                }
                else
                {
                    currentPath = dName + "\\";
                }
            }
            else
            {
                currentPath = dName + "\\";
            }

            FileListNormal dirListNormal_0;
            string sub_temp;
            string n1;
            string n2;

            FileListNormal dirListNormal_1;
            string n_temp;
            string n_temp2;
            string n_temp3;

            FileListNormal dirListNormal_2;
            string n1_2;
            string n2_2;
            string n_temp_2;
            
            // Class 0 switches the 0 in drf0, mod0 or evt0 to 1 for the rear name. Classes 1 and 2
            // rename the front file to mod0_ or evt0_ when its channel code is I, E, P or numeric,
            // then build a mod1_ or evt1_ rear name. Any other class adds nothing.
            switch (fileClass)
            {
                case 0:      // 1ch file setting (drf0; for normal, mod0; for motion, evt0; for event)
                    dirListNormal_0 = new FileListNormal();
                    dirListNormal_0.currentPath = currentPath;
                    dirListNormal_0.frontfileName = fileName;
                    dirListNormal_0.fullpath = fullpath;

                    if (rearCamera == "2 Ch")
                    {
                        sub_temp = fileName.Substring(0, 4);

                        if (sub_temp.Equals("drf0"))
                        {
                            n1 = fileName.Remove(0, 4);
                            // 'drf0_x.avi' gives the rear name 'drf1_x.avi'.
                            dirListNormal_0.rearfileName = "drf1" + n1;
                        }
                        else if (sub_temp.Equals("mod0"))
                        {
                            n2 = fileName.Remove(0, 4);
                            dirListNormal_0.rearfileName = "mod1" + n2;
                        }
                        else if (sub_temp.Equals("evt0"))
                        {
                            n1 = fileName.Remove(0, 4);
                            dirListNormal_0.rearfileName = "evt1" + n1;
                        }
                    }
                    else
                    {
                        dirListNormal_0.rearfileName = null;
                    }
                    this.fileListNormal.Add(dirListNormal_0);

                    break;

                case 1:         // 2ch movie file setting (mod0)
                    dirListNormal_1 = new FileListNormal();
                    dirListNormal_1.currentPath = currentPath;

                    // The tail after the last '_' keeps its first character and loses the next
                    // four: 'I.avi' becomes 'I'. A tail shorter than five characters throws.
                    n_temp = fileName.Substring(fileName.LastIndexOf('_'));
                    n_temp = n_temp.Remove(0, 1);
                    n_temp = n_temp.Remove(1, 4);

                    if ( string.Compare(n_temp, "I", true) == 0 | string.Compare(n_temp, "E", true) == 0 | string.Compare(n_temp, "P", true) == 0 | Information.IsNumeric(n_temp))
                    { 
                        fileName = fileName.Remove(0, 5);               //remove "drf0"
                        fileName = "mod0_" + fileName;
                    }
                    dirListNormal_1.frontfileName = fileName;

                    if (rearCamera == "2 Ch")
                    {
                        n_temp2 = fileName.Remove(0, 5);

                        n_temp3 = fileName.Substring(0, 5);
                        if (n_temp3.Equals("mod0_"))
                        {
                            dirListNormal_1.rearfileName = "mod1_" + n_temp2;
                        }


                        n2 = fileName.Remove(0, 5);
                        dirListNormal_1.rearfileName = "mod1_" + n2;
                    }
                    else
                    {
                        dirListNormal_1.rearfileName = null;
                    }
                    this.fileListNormal.Add(dirListNormal_1);

                    break;

                case 2:         // 2ch movie file setting (evt0)
                    dirListNormal_2 = new FileListNormal();
                    dirListNormal_2.currentPath = currentPath;

                    // Unlike class 1, the tail keeps its extension when compared, so 'E.avi' is
                    // tested as 'E.avi'.
                    n1_2 = fileName.Substring(fileName.LastIndexOf('_'));      //option1(Blackbox OS19.08 ver.1.86)..
                    n1_2 = n1_2.Remove(0, 1);

                    if (string.Compare(n1_2, "I", true) == 0 | string.Compare(n1_2, "E", true) == 0 | string.Compare(n1_2, "P", true) == 0 | Information.IsNumeric(n1_2))
                    {
                        fileName = fileName.Remove(0, 5);               //remove "drf0"
                        fileName = "evt0_" + fileName;
                    }
                    dirListNormal_2.frontfileName = fileName;

                    if (rearCamera == "2 Ch")
                    {
                        n2_2 = fileName.Remove(0, 5);

                        n_temp_2 = fileName.Substring(0, 5);
                        if (n_temp_2.Equals("evt0_"))
                        {
                            dirListNormal_2.rearfileName = "evt1_" + n2_2;
                        }
                        string n3 = fileName.Remove(0, 5);
                        dirListNormal_2.rearfileName = "evt1_" + n3;
                    }
                    else
                    {
                        dirListNormal_2.rearfileName = null;
                    }
                    this.fileListNormal.Add(dirListNormal_2);

                    break;

            }
        }

        /// <summary>
        /// Shows the browser once the map page has finished loading.
        /// </summary>
        private void webBrowser1_LoadCompleted(object sender, NavigationEventArgs e)
        {
            webBrowser1.Visibility = Visibility.Visible;
        }

        /// <summary>
        /// Lets the host set the browser's visibility directly.
        /// </summary>
        public void webBrowser1Visibility(Visibility visi)
        {
            webBrowser1.Visibility = visi;
        }

        /// <summary>
        /// Reports whether the map tab was last selected, from isMapFocus, not from the browser's
        /// actual Visibility.
        /// </summary>
        public bool webBrowser1GetVisibility()
        {
            if (isMapFocus)
            {
                return true;
            }
            else
            {
                return false;
            }
        }

      ///////////////start drag ;;;;///////////////////////////////
        private void listView1_PreviewMouseMove(object sender, MouseEventArgs e)
        {
            // Starts a move drag of the row under the pointer whenever the mouse moves with the
            // left button down; no minimum movement is needed. DoDragDrop does not return until
            // the drag ends. The data is the row object itself, an F_List, which is the type
            // listView4_Drop asks for.
            if (e.LeftButton == MouseButtonState.Pressed)
            {
                ListView listView = (ListView)sender;
                dragSource = listView;

                object data = GetDataFromListView(dragSource, e.GetPosition(listView));

                if (data != null)
                {
                    DragDrop.DoDragDrop(listView, data, DragDropEffects.Move);
                }
            }
        }

        /// <summary>
        /// Finds the item under point by walking up the visual tree from the element hit there
        /// until one is an item container of source, and returns that container's item. Getting up
        /// to the ListView itself, as over a header or empty space, returns null, and so does a
        /// point where nothing is hit.
        /// </summary>
        private static object GetDataFromListView(ListView source, Point point)
        {
            UIElement element = source.InputHitTest(point) as UIElement;

            if (element != null)
            {
                object data = DependencyProperty.UnsetValue;
                while (data == DependencyProperty.UnsetValue)
                {
                    // ItemFromContainer returns DependencyProperty.UnsetValue for any element that
                    // is not a container of this list, which keeps the loop climbing.
                    data = source.ItemContainerGenerator.ItemFromContainer(element);

                    if (data == DependencyProperty.UnsetValue)
                    {
                        element = VisualTreeHelper.GetParent(element) as UIElement;
                    }

                    // Stops the climb at the list itself so a drag started outside any row carries
                    // no data.
                    if (element == source)
                    {
                        return null;
                    }
                }

                if (data != DependencyProperty.UnsetValue)
                {
                    return data;
                }
            }
            return null;
        }

        /// <summary>
        /// Adds the dropped F_List to the target list's Items; the source row stays where it was.
        /// WPF allows Items.Add only on a list that is not bound through ItemsSource.
        /// </summary>
        private void listView4_Drop(object sender, DragEventArgs e)
        {
            ListView list4 = (ListView)sender;
            object data = e.Data.GetData(typeof(F_List));

            list4.Items.Add(data);
        }
        ////////////end drag///////////////////////////

        private void button1_Click(object sender, RoutedEventArgs e)
        {
            // Makes the tab control visible.
            tabControl1.Visibility = Visibility.Visible;
        }
        /// <summary>
        /// Raises MapTabClick without changing tabs.
        /// </summary>
        private void button3_Click(object sender, RoutedEventArgs e)
        {
            MapTabClick.Invoke();
        }

        /// <summary>
        /// Shows the FileName_Movie name at the selected row's index.
        /// </summary>
        private void testButton_Click(object sender, RoutedEventArgs e)
        {
            MessageBox.Show((string)FileName_Movie[listView1.SelectedIndex]);
        }

        /// <summary>
        /// Raises FilelistDoubleClick only for double-clicks on a row. The walk up from the
        /// original source stops at the first ListViewItem, and a click elsewhere, such as on a
        /// header or empty space, ends at null and is ignored. Every double-click before isDataLoad
        /// is set is ignored too.
        /// </summary>
        private void listView1_PreviewMouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            DependencyObject originalObject = (DependencyObject)e.OriginalSource;
            while (originalObject != null && !(originalObject is ListViewItem))
                originalObject = VisualTreeHelper.GetParent(originalObject);
            if (originalObject == null) return;

            if (!isDataLoad)
            {
                return;
            }

            playingTabIndex = 0;

            FilelistDoubleClick.Invoke(listView1, SelectedTabItem());
        }

        public int SelectedTabItem()
        {
            return playingTabIndex;
        }


        //enter delete file
        private void listView1_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            // On Delete, asks for confirmation, deletes files from disk, reloads the folder
            // without the dialog and tells the host the playing file's new row. Only selected rows
            // whose Channel starts with inf0/inf1, moe0/moe1, mot0/mot1 or evt0/evt1 are counted.
            // With exactly one counted name, the file of the selected row is deleted. Any other
            // count, zero included, goes to the loop over the counted names. base.OnKeyDown is
            // called first with the same arguments.
            base.OnKeyDown(e);
            if (e.Key == System.Windows.Input.Key.Delete)
            {
                ListView parent = (ListView)sender;

                ArrayList tempArrayList = new ArrayList();
                ArrayList tempArrayInChannel = new ArrayList();
                foreach (F_List item in parent.SelectedItems)
                {
                    // Substring(0, 4) needs a Channel of at least four characters; rows from
                    // fileListUpdate2Ch_A10 hold their file name there.
                    string strCompare = item.Channel.Substring(0, 4);
                    if (strCompare.Equals("inf1") || strCompare.Equals("inf0"))
                    {
                        tempArrayInChannel.Add(item.Channel);
                    }
                    else if (strCompare.Equals("moe1") || strCompare.Equals("moe0") || strCompare.Equals("mot1") || strCompare.Equals("mot0"))
                    {
                        tempArrayInChannel.Add(item.Channel);
                    }
                    else if (strCompare.Equals("evt1") || strCompare.Equals("evt0"))
                    {
                        tempArrayInChannel.Add(item.Channel);
                    }
                    tempArrayList.Add(item);
                }

                var message = (string)FindResource("STR_BB_MSG_STRING_15");
                var caption = (string)FindResource("STR_BB_STRING_3");
                var btn = MessageBoxButton.YesNo;
                var icon = MessageBoxImage.Warning;
                MessageBoxResult rsltMessageBox = MessageBox.Show(message, caption, btn, icon);

                if (rsltMessageBox == MessageBoxResult.Yes)
                {
                    // Exactly one counted name: the row at SelectedIndex, the first selected row,
                    // is the one deleted.
                    if (tempArrayInChannel.Count == 1)
                    {
                        fileListNormal.Clear();
                        int indexNo = parent.SelectedIndex;
                        if (parent.Equals(listView1))
                        {
                            current_Path = fdlg.SelectedPath;
                            F_List tempF_List = (F_List)listView1.Items[indexNo];
                            // The row's file name, the full path after its last backslash.
                            string tempString1 = tempF_List.fullpath.Substring(tempF_List.fullpath.LastIndexOf("\\"));
                            tempString1 = tempString1.Remove(0, 1);
                            // The name is used as a search pattern over the whole tree under the
                            // root, and temp1[0], the first match, is what gets compared with the
                            // playing file.
                            string[] temp1 = System.IO.Directory.GetFiles(current_Path, tempString1, System.IO.SearchOption.AllDirectories);
                            var query = from f in Directory.GetFiles(fdlg.SelectedPath, "*.*", SearchOption.AllDirectories) where fileListFormat.Contains(f.Split('.').Last().ToLower()) select f;
                            string[] list = query.ToArray<string>();  //최근 현황
                            // The delete goes ahead only when the first match is not the playing
                            // file. nowPlaying is set false after a delete and true when the
                            // delete is refused.
                            if (playing_filename != temp1[0])    //same check - file load
                            {
                                nowPlaying = false;
                                foreach (string temp in list)
                                {
                                    // current_Path becomes the folder of the scanned file with
                                    // exactly that path, and the file is deleted there.
                                    if (temp.Equals(temp1[0]))
                                    {
                                        current_Path = System.IO.Path.GetDirectoryName(temp);
                                        break;
                                    }

                                }
                                FileName_Movie.Remove(tempString1);
                                string deleteFileName_DIR = current_Path + "\\" + tempString1;
                                FileInfo deleteFile = new FileInfo(deleteFileName_DIR);
                                deleteFile.Delete();
                            }
                            else
                            {
                                MessageBox.Show(GetResourceString("STR_BB_MSG_STRING_16"));
                                nowPlaying = true;
                            }
                            //delete initialize to sort...
                            ICollectionView dataView =
                            CollectionViewSource.GetDefaultView(listView1.ItemsSource);
                            dataView.SortDescriptions.Clear();
                            dataView.Refresh();
                            dataCollection_normal_sort.Clear();


                        }

                        // The lists are cleared and refilled from disk, so the deleted file no
                        // longer appears among the rows.
                        FileName_Movie.Clear();
                        drf0_Compare_ArrayList.Clear();
                        dataCollection_normal.Clear();


                        // R_drive reloads go through listview_NonOpenDialog_Add; otherwise
                        // openDilog is cleared so listviewItemAdd reloads the current folder
                        // without the dialog.
                        if (R_drive)
                        {
                            listview_NonOpenDialog_Add();
                        }
                        else
                        {
                            openDilog = false;
                            listviewItemAdd();
                        }
                        // After the reload, delete_index is set to the row of the playing file
                        // and sent with IndexSend. If the file is not found, -1 is sent.
                        return_playingFile_Index(parent);
                        IndexSend.Invoke(delete_index);
                    }
                    else
                    {
                        // fileListNormal is emptied before the deletes; the reload below refills
                        // it.
                        fileListNormal.Clear();
                        if (parent.Equals(listView1))
                        {
                            foreach (string tempString1 in tempArrayInChannel)
                            {
                                // With several names, each file is deleted from the folder it is
                                // found in under the root, and the loop stops at the first playing
                                // file, leaving the rest.
                                string[] temp1 = System.IO.Directory.GetFiles(fdlg.SelectedPath, tempString1, System.IO.SearchOption.AllDirectories);
                                var query = from f in Directory.GetFiles(fdlg.SelectedPath, "*.*", SearchOption.AllDirectories) where fileListFormat.Contains(f.Split('.').Last().ToLower()) select f;
                                string[] list = query.ToArray<string>();  //excute streaming pic
        
                                if (playing_filename == temp1[0])    //same check - file load
                                {
                                    MessageBox.Show(GetResourceString("STR_BB_MSG_STRING_17"));
                                    nowPlaying = true;
                                    break;
                                }
                                // nowPlaying ends false only when every counted name was deleted;
                                // with no counted names it keeps its previous value.
                                nowPlaying = false;

                                FileName_Movie.Remove(tempString1);
                                string deleteFileName_DIR = temp1[0];
                                FileInfo deleteFile = new FileInfo(deleteFileName_DIR);
                                deleteFile.Delete();
                            }
                            ICollectionView dataView =
                                CollectionViewSource.GetDefaultView(listView1.ItemsSource);
                            dataView.SortDescriptions.Clear();
                            dataView.Refresh();
                            dataCollection_normal_sort.Clear();


                        }
                        FileName_Movie.Clear();
                        drf0_Compare_ArrayList.Clear();
                        dataCollection_normal.Clear();


                        if (R_drive)
                        {
                            listview_NonOpenDialog_Add();
                        }
                        else
                        {
                            openDilog = false;
                            listviewItemAdd();
                        }
                        return_playingFile_Index(parent);
                        IndexSend.Invoke(delete_index);
                    }
                }
            }
        }

        /// <summary>
        /// Sets delete_index to the position in fileListNormal whose full path equals
        /// playing_filename, or -1 when there is none. For a list other than listView1,
        /// delete_index keeps its previous value.
        /// </summary>
        private void return_playingFile_Index(System.Windows.Controls.ListView parent)
        {
            if (parent.Equals(listView1))
            {
                delete_index = -1;
                for (int i = 0; i < fileListNormal.Count; i++)
                {
                    // fileListNormal is in display order and holds the full paths that
                    // playing_filename is taken from.
                    string content = fileListNormal[i].fullpath;
                    if (content.Equals(playing_filename))
                    {
                        delete_index = i;
                        break;
                    }
                }
            }
            else
            {
                return;
            }
        }

        #region read 16byte
        /// <summary>
        /// Returns the device model text stored as the value 'deviceinfo' under the ViewerInfo key
        /// in the current user's registry hive. Convert.ToString turns a missing value into an
        /// empty string. The key is opened with write access and closed before returning.
        /// </summary>
        private string getModelName()
        {
            string getModelName;

            Microsoft.Win32.RegistryKey rKey;
            rKey = Microsoft.Win32.Registry.CurrentUser;
            rKey = rKey.OpenSubKey(@"Software\BBViewer\BBViewer\ViewerInfo", true);
            getModelName = System.Convert.ToString(rKey.GetValue("deviceinfo"));
            rKey.Close();

            return getModelName;
        }
        #endregion
    }
}
