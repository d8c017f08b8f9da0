/*
 * Sets up the SearchOne lookup form. Eight hidden fields, nine text boxes, a grid with previous
 * and next layer buttons, and four unnamed buttons are fetched by key. Form and control events
 * then go to SearchOneAction. The form handles both Loading and Loaded, through doFormLoading and
 * doFormLoaded. Filtering is reached by Enter in filter or by button1, button2 runs doQuery, and
 * button3 and button4 go to doConfirmAll and doConfirm.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Galbenia.Windows.Controls;

namespace CarpaClient.Common
{
    public class SearchOneForm : Form
    {
        /// <summary>
        /// The hidden fields and every text box except filter get no handler here; they are stored
        /// in fields only.
        /// </summary>
        internal Galbenia.Windows.Controls.HiddenField userid;
        internal Galbenia.Windows.Controls.HiddenField sysInputCount;
        internal Galbenia.Windows.Controls.HiddenField typeid;
        internal Galbenia.Windows.Controls.HiddenField usercode;
        internal Galbenia.Windows.Controls.HiddenField fullname;
        internal Galbenia.Windows.Controls.HiddenField mtypeid;
        internal Galbenia.Windows.Controls.HiddenField musercode;
        internal Galbenia.Windows.Controls.HiddenField mfullname;
        internal Galbenia.Windows.Controls.TextEdit filter;
        internal Galbenia.Windows.Controls.TextEdit pusercode;
        internal Galbenia.Windows.Controls.TextEdit pfullname;
        internal Galbenia.Windows.Controls.TextEdit entrycode;
        internal Galbenia.Windows.Controls.TextEdit dwgno;
        internal Galbenia.Windows.Controls.TextEdit area;
        internal Galbenia.Windows.Controls.TextEdit type;
        internal Galbenia.Windows.Controls.TextEdit generaltype;
        internal Galbenia.Windows.Controls.TextEdit generaldwgno;
        internal Galbenia.Windows.Controls.XWGrid grid;
        /// <summary>
        /// btnPre and btnNext are stored but not subscribed to in this method.
        /// </summary>
        internal Galbenia.Windows.Controls.XWPrevLayerButton btnPre;
        internal Galbenia.Windows.Controls.XWNextLayerButton btnNext;

        protected override void InitializeAction()
        {
            this.userid = GetControl<Galbenia.Windows.Controls.HiddenField>("userid");
            this.sysInputCount = GetControl<Galbenia.Windows.Controls.HiddenField>("sysInputCount");
            this.typeid = GetControl<Galbenia.Windows.Controls.HiddenField>("typeid");
            this.usercode = GetControl<Galbenia.Windows.Controls.HiddenField>("usercode");
            this.fullname = GetControl<Galbenia.Windows.Controls.HiddenField>("fullname");
            this.mtypeid = GetControl<Galbenia.Windows.Controls.HiddenField>("mtypeid");
            this.musercode = GetControl<Galbenia.Windows.Controls.HiddenField>("musercode");
            this.mfullname = GetControl<Galbenia.Windows.Controls.HiddenField>("mfullname");
            this.filter = GetControl<Galbenia.Windows.Controls.TextEdit>("filter");
            Galbenia.Windows.Controls.Button button1 = GetControl<Galbenia.Windows.Controls.Button>("__button1");
            this.pusercode = GetControl<Galbenia.Windows.Controls.TextEdit>("pusercode");
            this.pfullname = GetControl<Galbenia.Windows.Controls.TextEdit>("pfullname");
            this.entrycode = GetControl<Galbenia.Windows.Controls.TextEdit>("entrycode");
            this.dwgno = GetControl<Galbenia.Windows.Controls.TextEdit>("dwgno");
            this.area = GetControl<Galbenia.Windows.Controls.TextEdit>("area");
            this.type = GetControl<Galbenia.Windows.Controls.TextEdit>("type");
            this.generaltype = GetControl<Galbenia.Windows.Controls.TextEdit>("generaltype");
            this.generaldwgno = GetControl<Galbenia.Windows.Controls.TextEdit>("generaldwgno");
            Galbenia.Windows.Controls.Button button2 = GetControl<Galbenia.Windows.Controls.Button>("__button2");
            this.grid = GetControl<Galbenia.Windows.Controls.XWGrid>("grid");
            this.btnPre = GetControl<Galbenia.Windows.Controls.XWPrevLayerButton>("btnPre");
            this.btnNext = GetControl<Galbenia.Windows.Controls.XWNextLayerButton>("btnNext");
            Galbenia.Windows.Controls.Button button3 = GetControl<Galbenia.Windows.Controls.Button>("__button3");
            Galbenia.Windows.Controls.Button button4 = GetControl<Galbenia.Windows.Controls.Button>("__button4");
            // Form-level events take their handler from the form's own Action, while control
            // events use each control's Action; every cast here expects SearchOneAction.
            this.Loading += (this.Action as SearchOneAction).doFormLoading;
            this.Loaded += (this.Action as SearchOneAction).doFormLoaded;
            this.filter.EnterPress += (this.filter.Action as SearchOneAction).doFilter; 
            button1.Click += (button1.Action as SearchOneAction).doFilter;
            button2.Click += (button2.Action as SearchOneAction).doQuery;
            // Enter on a row and the grid's NonNextLayerDoubleClick go to different handlers,
            // doEnterPress and doRowDbClick, so keyboard and mouse selection can behave
            // differently.
            this.grid.RowEnterPress += (this.grid.Action as SearchOneAction).doEnterPress;
            this.grid.NonNextLayerDoubleClick+=(this.grid.Action as SearchOneAction).doRowDbClick;
            // button3 and button4 are bound to separate handlers, doConfirmAll and doConfirm,
            // rather than to one shared method.
            button3.Click += (button3.Action as SearchOneAction).doConfirmAll;
            button4.Click += (button4.Action as SearchOneAction).doConfirm;
        }
    }
}
