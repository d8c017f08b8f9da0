namespace CarpaClient
{
    /// <summary>
    /// The base-info import from the menus: runs the import control on a template.
    /// </summary>
    public static class ImportOcx
    {
        /// <summary>Imports with the template file(s) filterString, for the self-defined type typeid (empty: none).</summary>
        public static void RunImport(string typeid, string filterString)
        {
            Galbenia.Windows.Common.XWClientUtils.RunImport(typeid, filterString);
        }
    }
}
