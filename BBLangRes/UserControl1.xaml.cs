/*
 * Builds the list of language dictionary paths and the model name and type tables once, in the
 * constructor, then hands them out through getters. Language paths come from the Language folder,
 * with the English dictionary forced to the front. Model data is read through FindResource as a
 * count plus numbered keys. modelInfo and modelType are parallel arrays sharing one index. Callers
 * should ask getLanguageCount or getModelCount first and size their arrays to that number before
 * calling the copy methods.
 */
using System;
using System.IO;
using System.Windows;
using System.Windows.Controls;

namespace BBLangRes
{
    /// <summary>
    /// UserControl1.xaml에 대한 상호 작용 논리
    /// </summary>
    public partial class UserControl1 : UserControl
    {
        private string[] language;
        private string[] filelist;
        private int filelistCount;
        private int count;
        private int md_count;
        private string[] modelInfo;
        private string[] modelType;

        public UserControl1()
        {
            InitializeComponent();
            if (language == null)
            {
                try
                {
                    // Directory.GetFiles gives file paths relative to the working directory. The
                    // English dictionary is left out if that file is in the folder, since English
                    // is always added at index 0 below.
                    filelist = Array.FindAll(Directory.GetFiles(@"Language"),
                        f => String.Compare(Path.GetFileName(f), "ResourcesDictionary_en.xaml", true) != 0);
                    filelistCount = filelist.Length;
                }
                catch (System.Exception)
                {
                    // If listing the folder fails, for example because the Language directory is
                    // missing, only the English entry is kept. filelist stays null, but the copy
                    // loop below does not run.
                    filelistCount = 0;
                }
                // The extra slot holds English. For example, a folder with the English dictionary
                // and two others gives filelist two entries and language three: English, then the
                // other two in GetFiles order.
                language = new string[filelistCount + 1];
                language[0] = @"Language\ResourcesDictionary_en.xaml";
                for (int idx = 0; idx < filelistCount; idx++)
                {
                    language[idx + 1] = filelist[idx];
                }
                // count is therefore at least 1.
                count = language.Length;
            }

            if (modelInfo == null)
            {
                // The Model_Count resource must be a boxed int and every numbered key must exist,
                // or FindResource or the cast throws and construction fails.
                md_count = (int)FindResource("Model_Count");
                modelInfo = new string[md_count];
                for (int idx = 0; idx < md_count; idx++)
                {
                    // Resource keys are numbered from 1, so slot 0 reads STR_BB_MODEL_1.
                    string modelString = string.Format("STR_BB_MODEL_{0}", idx + 1);
                    modelInfo[idx] = (string)FindResource(modelString);
                }

                // This table is filled with the same numbering, so modelType[i] belongs to
                // modelInfo[i].
                modelType = new string[md_count];
                for (int idx = 0; idx < md_count; idx++)
                {
                    string modelString = string.Format("STR_BB_MODEL_Type_{0}", idx + 1);
                    modelType[idx] = (string)FindResource(modelString);
                }
            }
        }

        
        public int getLanguageCount()
        {
            return count;
        }

        /// <summary>
        /// The method writes into the caller's array in place, which must hold at least count
        /// elements or an IndexOutOfRangeException is thrown.
        /// </summary>
        public void getLanguage(ref string[] lan)
        {
            for (int idx = 0; idx < count; idx++)
            {
                lan[idx] = language[idx];
            }
        }

        public int getModelCount()
        {
            return md_count;
        }

        /// <summary>
        /// Same contract as getLanguage, but the array needs at least md_count elements.
        /// </summary>
        public void getModelName(ref string[] mName)
        {
            for (int idx = 0; idx < md_count; idx++)
            {
                mName[idx] = modelInfo[idx];
            }
        }

        public void getModelType(ref string[] mType)
        {
            for (int idx = 0; idx < md_count; idx++)
            {
                mType[idx] = modelType[idx];
            }
        }

        /// <summary>
        /// Maps the type string of model idx to its position in the chain below, and idx must be
        /// below md_count. For example, "2_FX+" gives 9. Any type not listed also gives 0, so a
        /// result of 0 cannot tell "2_A10" from an unknown type.
        /// </summary>
        public int getModelTypeIdx(int idx)
        {
            int retIdx = 0;
            if (modelType[idx].CompareTo("2_A10") == 0)
            {
                retIdx = 0;
            }
            else if (modelType[idx].CompareTo("2_WBE71") == 0)
            {
                retIdx = 1;
            }
            else if (modelType[idx].CompareTo("2_EDGE") == 0)
            {
                retIdx = 2;
            }
            else if (modelType[idx].CompareTo("2_FHD") == 0)
            {
                retIdx = 3;
            }
            else if (modelType[idx].CompareTo("2_BVO") == 0)
            {
                retIdx = 4;
            }
            else if (modelType[idx].CompareTo("2_M2") == 0)
            {
                retIdx = 5;
            }
            else if (modelType[idx].CompareTo("2_WIN2") == 0)
            {
                retIdx = 6;
            }
            else if (modelType[idx].CompareTo("2_EDGE2") == 0)
            {
                retIdx = 7;
            }
            else if (modelType[idx].CompareTo("2_FX") == 0)
            {
                retIdx = 8;
            }
            else if (modelType[idx].CompareTo("2_FX+") == 0)
            {
                retIdx = 9;
            }
            else if (modelType[idx].CompareTo("2_EX5") == 0)
            {
                retIdx = 10;
            }
            else if (modelType[idx].CompareTo("2_SX5") == 0)
            {
                retIdx = 11;
            }
            else if (modelType[idx].CompareTo("2_FX_AIR") == 0)
            {
                retIdx = 12;
            }
            else if (modelType[idx].CompareTo("2_XFHD") == 0)
            {
                retIdx = 13;
            }
            else if (modelType[idx].CompareTo("2_LITE") == 0)
            {
                retIdx = 14;
            }
            else if (modelType[idx].CompareTo("2_FD100") == 0)
            {
                retIdx = 15;
            }
            else if (modelType[idx].CompareTo("2_FH200") == 0)
            {
                retIdx = 16;
            }
            else if (modelType[idx].CompareTo("2_HX200") == 0)
            {
                retIdx = 17;
            }
            else if (modelType[idx].CompareTo("2_FX200") == 0)
            {
                retIdx = 18;
            }
            else if (modelType[idx].CompareTo("2_FX300") == 0)
            {
                retIdx = 19;
            }
            else
            {
                retIdx = 0;
            }
            return retIdx;
        }

        public string getModelName(int idx)
        {
            return modelInfo[idx];
        }

        /// <summary>
        /// Returns the type of the first model whose name compares equal to modelName, or an empty
        /// string when none does.
        /// </summary>
        public string inModelNameOutType(string modelName)
        {
            string getType = "";
            for (int idx = 0; idx < md_count; idx++)
            {
                if (modelInfo[idx].CompareTo(modelName) == 0)
                {
                    getType = modelType[idx];
                    break;
                }
            }

            return getType;
        }
    }
}
