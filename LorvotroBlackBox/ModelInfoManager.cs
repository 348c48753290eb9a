namespace Lorvotro.BlackBox
{
    /// <summary>
    /// The model names of BBLangRes, read once on first use. BBLangRes finds them in the
    /// application's resources.
    /// </summary>
    public static class ModelInfoManager
    {
        public static string[] modelInfo;
        public static int model_count;

        static ModelInfoManager()
        {
            BBLangRes.UserControl1 langRes = new BBLangRes.UserControl1();
            model_count = langRes.getModelCount();
            modelInfo = new string[model_count];
            langRes.getModelName(ref modelInfo);
        }
    }
}
