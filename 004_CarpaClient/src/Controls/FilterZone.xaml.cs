/*
 * Holds one filter entry as five independent strings behind plain get/set properties with no
 * checks, so any value stays null until assigned.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;

namespace CarpaClient.Controls
{
    public class FilterEntity
    {
        string searchText;
        string pagename;
        string pageurl;
        string shortcut;
        string pycode;

        public string pageName
        {
            get { return pagename; }
            set { pagename = value; }
        }

        public string pageURL
        {
            get { return pageurl; }
            set { pageurl = value; }
        }

        public string shortCut
        {
            get { return shortcut; }
            set { shortcut = value; }
        }

        public string pyCode
        {
            get { return pycode; }
            set { pycode = value; }
        }

        public string SearchText
        {
            get { return searchText; }
            set { searchText = value; }
        }

        /// <summary>
        /// Returns only the search text, so a string display of the entry shows that field alone,
        /// or null if SearchText was never set.
        /// </summary>
        public override string ToString()
        {
            return searchText;
        }
    }
}
