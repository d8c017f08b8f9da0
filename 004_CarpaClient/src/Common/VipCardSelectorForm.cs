/*
 * Fetches the VIP card selector's hidden fields, search text boxes and grid. It then routes the
 * query button, grid row double-click and Enter, the multi-select column's changes and the second
 * button to VipCardSelectorAction handlers taken from each control's Action.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Galbenia.Windows.Controls;

namespace CarpaClient.Common
{
    public class VipCardSelectorForm : Form
    {
        /// <summary>
        /// vipcardid, vipcode, MinCanUseCent and the search text boxes get no event here; they are
        /// only stored in fields.
        /// </summary>
        internal Galbenia.Windows.Controls.HiddenField vipcardid;
        internal Galbenia.Windows.Controls.HiddenField vipcode;
        internal Galbenia.Windows.Controls.TextEdit vipcardcode;
        internal Galbenia.Windows.Controls.TextEdit bname;
        internal Galbenia.Windows.Controls.TextEdit btel;
        internal Galbenia.Windows.Controls.HiddenField MinCanUseCent;
        internal Galbenia.Windows.Controls.TextEdit bidcard;
        internal Galbenia.Windows.Controls.XWGrid grid;

        protected override void InitializeAction()
        {
            vipcardid = GetControl<Galbenia.Windows.Controls.HiddenField>("vipcardid");
            vipcode = GetControl<Galbenia.Windows.Controls.HiddenField>("vipcode");
            vipcardcode = GetControl<Galbenia.Windows.Controls.TextEdit>("vipcardcode");
            bname = GetControl<Galbenia.Windows.Controls.TextEdit>("bname");
            btel = GetControl<Galbenia.Windows.Controls.TextEdit>("btel");
            MinCanUseCent = GetControl<Galbenia.Windows.Controls.HiddenField>("MinCanUseCent");
            bidcard = GetControl<Galbenia.Windows.Controls.TextEdit>("bidcard");
            Galbenia.Windows.Controls.Button Button1 = GetControl<Galbenia.Windows.Controls.Button>("__button1");
            grid = GetControl<Galbenia.Windows.Controls.XWGrid>("grid");
            // The multi-select column is fetched into a local only so its Change event can be
            // routed to doCheckSelect.
            Galbenia.Windows.Controls.MultiSelectColumn multiSelectColumn1 = GetControl<Galbenia.Windows.Controls.MultiSelectColumn>("__卍grid卍multiSelectColumn1");
            Galbenia.Windows.Controls.Button button2 = GetControl<Galbenia.Windows.Controls.Button>("__button2");
            Button1.Click += (Button1.Action as VipCardSelectorAction).doQuery;
            // Double-clicking a row and clicking button2 both call doRowDbClick, so they run the
            // same code. Enter on a row uses a separate handler, doGridEnterPress.
            grid.RowDoubleClick += (grid.Action as VipCardSelectorAction).doRowDbClick;
            grid.RowEnterPress += (grid.Action as VipCardSelectorAction).doGridEnterPress;
            multiSelectColumn1.Change += (multiSelectColumn1.Action as VipCardSelectorAction).doCheckSelect;
            button2.Click+=(button2.Action as VipCardSelectorAction).doRowDbClick;
        }
    }
}
