/*
 * Text edit that passes a grid identifier and the search and selected event scripts to its client
 * script.
 */
namespace Galbenia.Web.Script.UI
{
    public class SearchEdit : TextEdit
    {
        protected override string GetScriptTypeName()
        {
            return "SearchEdit";
        }
        protected override void InitScript()
        {
            base.InitScript();
            // Sends the string set through Grid, null when it is not set.
            this.AddScriptProperty("grid", grid);
            this.AddScriptEvent("search", onSearch);  
            this.AddScriptEvent("selected", onSelected);  
        }
        private string onSearch;
        public string Grid
        {
            get
            {
                return grid;
            }
            set
            {
                grid = value;
            }
        }
        public string OnSearch
        {
            get
            {
                return onSearch;
            }
            set
            {
                onSearch = value;
            }
        }
        private string onSelected;
        public string OnSelected
        {
            get
            {
                return onSelected;
            }
            set
            {
                onSelected = value;
            }
        }
        private string grid;
    }
}
