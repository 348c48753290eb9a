using System;
using Microsoft.Win32;

namespace Lorvotro.BlackBox
{
    /// <summary>
    /// The viewer's settings, kept in the current user's registry under
    /// Software\BBViewer\BBViewer\ViewerInfo. The file list control reads the model name from
    /// DEVICE_INFO under the same key.
    /// </summary>
    public static class RegistryManager
    {
        public const string DEVICE_INFO = "deviceinfo";
        private const string VIEWER_INFO = @"Software\BBViewer\BBViewer\ViewerInfo";

        // The starting values are those of ViewConfigWindow_DefaultSet; the model stays empty
        // until a device is chosen.
        public static string Model_Name = "";
        public static string CapturePath = System.IO.Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().Location) + "\\Jpeg";
        public static string lanaguageSet = "English";
        public static string viewerVer = "Rights reserved Ver2.0";
        public static string dllVer = "Ver2.0.0";
        public static string osInfo = System.Environment.OSVersion.VersionString;
        public static int startChannel = 2;
        public static bool autoReverse = false;
        public static bool alwayTop = false;
        public static bool frontVer = false;
        public static bool frontHor = false;
        public static bool rearVer = false;
        public static bool rearHor = false;
        public static int brightness_s = 0;
        public static int contrast_s = 65500;
        public static int chroma_s = 65500;
        public static int speed_s = 0;
        public static int volume_s = 100;

        /// <summary>
        /// Writes one value, creating the key when it is missing.
        /// </summary>
        public static void WriteRegistry(string name, string value)
        {
            RegistryKey rKey = Registry.CurrentUser.CreateSubKey(VIEWER_INFO);
            rKey.SetValue(name, value);
            rKey.Close();
        }

        /// <summary>
        /// True when the settings key exists.
        /// </summary>
        public static bool ViewInfoRegiCheck()
        {
            RegistryKey rKey = Registry.CurrentUser.OpenSubKey(VIEWER_INFO);
            if (rKey == null)
            {
                return false;
            }
            rKey.Close();
            return true;
        }

        /// <summary>
        /// Writes every setting under the key; the model goes to DEVICE_INFO.
        /// </summary>
        public static void SetViewerSave()
        {
            RegistryKey rKey = Registry.CurrentUser.CreateSubKey(VIEWER_INFO);
            rKey.SetValue(DEVICE_INFO, Model_Name);
            rKey.SetValue("CapturePath", CapturePath);
            rKey.SetValue("lanaguageSet", lanaguageSet);
            rKey.SetValue("viewerVer", viewerVer);
            rKey.SetValue("dllVer", dllVer);
            rKey.SetValue("osInfo", osInfo);
            rKey.SetValue("startChannel", startChannel);
            rKey.SetValue("autoReverse", autoReverse);
            rKey.SetValue("alwayTop", alwayTop);
            rKey.SetValue("frontVer", frontVer);
            rKey.SetValue("frontHor", frontHor);
            rKey.SetValue("rearVer", rearVer);
            rKey.SetValue("rearHor", rearHor);
            rKey.SetValue("brightness_s", brightness_s);
            rKey.SetValue("contrast_s", contrast_s);
            rKey.SetValue("chroma_s", chroma_s);
            rKey.SetValue("speed_s", speed_s);
            rKey.SetValue("volume_s", volume_s);
            rKey.Close();
        }

        /// <summary>
        /// Reads every setting back. A value that is absent leaves its field as it is, since the
        /// setup-path dialog may have written DEVICE_INFO alone.
        /// </summary>
        public static void ReadRegistryManager()
        {
            RegistryKey rKey = Registry.CurrentUser.OpenSubKey(VIEWER_INFO);
            Model_Name = Convert.ToString(rKey.GetValue(DEVICE_INFO, Model_Name));
            CapturePath = Convert.ToString(rKey.GetValue("CapturePath", CapturePath));
            lanaguageSet = Convert.ToString(rKey.GetValue("lanaguageSet", lanaguageSet));
            viewerVer = Convert.ToString(rKey.GetValue("viewerVer", viewerVer));
            dllVer = Convert.ToString(rKey.GetValue("dllVer", dllVer));
            osInfo = Convert.ToString(rKey.GetValue("osInfo", osInfo));
            startChannel = Convert.ToInt32(rKey.GetValue("startChannel", startChannel));
            autoReverse = Convert.ToBoolean(rKey.GetValue("autoReverse", autoReverse));
            alwayTop = Convert.ToBoolean(rKey.GetValue("alwayTop", alwayTop));
            frontVer = Convert.ToBoolean(rKey.GetValue("frontVer", frontVer));
            frontHor = Convert.ToBoolean(rKey.GetValue("frontHor", frontHor));
            rearVer = Convert.ToBoolean(rKey.GetValue("rearVer", rearVer));
            rearHor = Convert.ToBoolean(rKey.GetValue("rearHor", rearHor));
            brightness_s = Convert.ToInt32(rKey.GetValue("brightness_s", brightness_s));
            contrast_s = Convert.ToInt32(rKey.GetValue("contrast_s", contrast_s));
            chroma_s = Convert.ToInt32(rKey.GetValue("chroma_s", chroma_s));
            speed_s = Convert.ToInt32(rKey.GetValue("speed_s", speed_s));
            volume_s = Convert.ToInt32(rKey.GetValue("volume_s", volume_s));
            rKey.Close();
        }
    }
}
