/*
 * Wires a user-adding form made of a filter box, a layered grid and six hidden fields.
 * InitializeAction looks up each control by name and casts Action to LoginUserAddAction. It then
 * routes filter input, grid binding, layer changes, edits in two grid columns and the _button2
 * click to that action.
 */
namespace CarpaClient.Base
{
    
    
    public class LoginUserAddForm : Galbenia.Windows.Controls.Form
    {
        
        /// <summary>
        /// The hidden fields get no events; other code sets or reads them through these internal
        /// fields.
        /// </summary>
        internal Galbenia.Windows.Controls.HiddenField erptypeid;
        
        internal Galbenia.Windows.Controls.HiddenField postypeid;
        
        internal Galbenia.Windows.Controls.HiddenField poscount;
        
        internal Galbenia.Windows.Controls.HiddenField erpcount;
        
        internal Galbenia.Windows.Controls.HiddenField erpfullname;
        
        internal Galbenia.Windows.Controls.HiddenField posfullname;
        
        internal Galbenia.Windows.Controls.TextEdit filter;
        
        internal Galbenia.Windows.Controls.XWGrid grid;
        
        internal Galbenia.Windows.Controls.XWPrevLayerButton btnPre;
        
        internal Galbenia.Windows.Controls.XWNextLayerButton btnNext;
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override void InitializeAction()
        {
            this.erptypeid = this.GetControl<Galbenia.Windows.Controls.HiddenField>("erptypeid");
            this.postypeid = this.GetControl<Galbenia.Windows.Controls.HiddenField>("postypeid");
            this.poscount = this.GetControl<Galbenia.Windows.Controls.HiddenField>("poscount");
            this.erpcount = this.GetControl<Galbenia.Windows.Controls.HiddenField>("erpcount");
            this.erpfullname = this.GetControl<Galbenia.Windows.Controls.HiddenField>("erpfullname");
            this.posfullname = this.GetControl<Galbenia.Windows.Controls.HiddenField>("posfullname");
            this.filter = this.GetControl<Galbenia.Windows.Controls.TextEdit>("filter");
            Galbenia.Windows.Controls.Button _button1 = this.GetControl<Galbenia.Windows.Controls.Button>("__button1");
            this.grid = this.GetControl<Galbenia.Windows.Controls.XWGrid>("grid");
            Galbenia.Windows.Controls.MultiSelectColumn _卍grid卍multiSelectColumn1 = this.GetControl<Galbenia.Windows.Controls.MultiSelectColumn>("__卍grid卍multiSelectColumn1");
            Galbenia.Windows.Controls.DropDownColumn _卍grid卍dropDownColumn1 = this.GetControl<Galbenia.Windows.Controls.DropDownColumn>("__卍grid卍dropDownColumn1");
            this.btnPre = this.GetControl<Galbenia.Windows.Controls.XWPrevLayerButton>("btnPre");
            this.btnNext = this.GetControl<Galbenia.Windows.Controls.XWNextLayerButton>("btnNext");
            Galbenia.Windows.Controls.Button _button2 = this.GetControl<Galbenia.Windows.Controls.Button>("__button2");
            LoginUserAddAction imp = ((LoginUserAddAction)(this.Action));
            // Pressing Enter in the filter box and clicking _button1 both call doFilter, so both
            // run the same filtering path.
            this.filter.EnterPress += imp.doFilter;
            _button1.Click += imp.doFilter;
            this.grid.BeforeDataBind += imp.doBindHistoryData;
            // The grid's LayerChanging event goes to DoLayerChanging; btnPre and btnNext are
            // fetched but get no handlers in this method.
            this.grid.LayerChanging += imp.DoLayerChanging;
            // The check-box column and the drop-down column each get their own handler, doCheckBox
            // and optypeChange respectively.
            _卍grid卍multiSelectColumn1.Change += imp.doCheckBox;
            _卍grid卍dropDownColumn1.Change += imp.optypeChange;
            _button2.Click += imp.doConfirm;
        }
    }
}
