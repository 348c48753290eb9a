/*
 * Tests RegistryManager's save and read round trip and its check for saved settings, by working on
 * its public static fields through reflection. Each test starts with the viewer info key deleted,
 * because xUnit builds a new instance for each test and the constructor clears the key.
 */
using System.Linq;
using System.Reflection;
using Lorvotro.BlackBox;
using Microsoft.Win32;
using Xunit;

namespace LorvotroBlackBox.Tests
{
    /// <summary>
    /// RegistryManager's fields are static, so its tests stay in this one class and run in turn.
    /// </summary>
    public class RegistryManagerTests
    {
        // The key that the file list control opens to read the model name.
        private const string VIEWER_INFO = @"Software\BBViewer\BBViewer\ViewerInfo";

        /// <summary>
        /// IsLiteral leaves out const fields such as DEVICE_INFO, so only the settable static
        /// settings are cycled.
        /// </summary>
        private static readonly FieldInfo[] settings = typeof(RegistryManager)
            .GetFields(BindingFlags.Public | BindingFlags.Static).Where(f => !f.IsLiteral).ToArray();

        public RegistryManagerTests()
        {
            // Passing false means no exception is thrown when the key is already absent.
            Registry.CurrentUser.DeleteSubKeyTree(VIEWER_INFO, false);
        }

        /// <summary>
        /// Each seed gives a different value, e.g. seed 3 gives "value 3", -65497 or false. Any
        /// field that is not a string or an int is assumed to be a bool.
        /// </summary>
        private static object SampleValue(FieldInfo field, int seed)
        {
            if (field.FieldType == typeof(string))
            {
                return "value " + seed;
            }
            if (field.FieldType == typeof(int))
            {
                return seed - 65500;
            }
            return seed % 2 == 0;
        }

        [Fact]
        public void ReadRegistryManagerBringsBackEverySavedSetting()
        {
            for (int i = 0; i < settings.Length; i++)
            {
                settings[i].SetValue(null, SampleValue(settings[i], i));
            }
            RegistryManager.SetViewerSave();
            for (int i = 0; i < settings.Length; i++)
            {
                // Shifting the seed by one makes every field differ from what was saved. The
                // assertions can then pass only if the read restores the values.
                settings[i].SetValue(null, SampleValue(settings[i], i + 1));
            }

            RegistryManager.ReadRegistryManager();

            for (int i = 0; i < settings.Length; i++)
            {
                Assert.Equal(SampleValue(settings[i], i), settings[i].GetValue(null));
            }
        }

        [Fact]
        public void ModelWrittenBySetupPathIsTheOneTheListReadsAndTheSettingsLoad()
        {
            RegistryManager.WriteRegistry(RegistryManager.DEVICE_INFO, "WinyCam INSIGHT FX");
            RegistryManager.Model_Name = "WinyCam Alpha";
            RegistryManager.startChannel = 1;

            RegistryKey rKey = Registry.CurrentUser.OpenSubKey(VIEWER_INFO);
            // The setup path writes the model to the deviceinfo value under the viewer info key.
            Assert.Equal("WinyCam INSIGHT FX", rKey.GetValue("deviceinfo"));
            rKey.Close();

            // No settings were saved, so the read must take Model_Name from the stored device info
            // and leave startChannel at 1.
            RegistryManager.ReadRegistryManager();
            Assert.Equal("WinyCam INSIGHT FX", RegistryManager.Model_Name);
            Assert.Equal(1, RegistryManager.startChannel);
        }

        [Fact]
        public void ViewInfoRegiCheckTellsWhetherSettingsWereSaved()
        {
            // The constructor removed the key, so nothing counts as saved until SetViewerSave
            // runs.
            Assert.False(RegistryManager.ViewInfoRegiCheck());
            RegistryManager.SetViewerSave();
            Assert.True(RegistryManager.ViewInfoRegiCheck());
        }
    }
}
