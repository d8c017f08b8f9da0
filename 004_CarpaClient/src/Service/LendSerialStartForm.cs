/*
 * Looks up the rental serial-entry form's six hidden fields, serial input, two add buttons, two
 * labels, query controls, grid and delete button by name, then connects them to the cast
 * LendSerialStartAction. A serial can be added by pressing Enter in the serial box or by the add
 * button, which go to separate handlers, doEnterAdd and doAdd. mAdd, query, query-all and delete
 * each have their own handler, and the form's Loaded event runs DoFormLoaded.
 */
using Galbenia.Windows.Controls;
namespace CarpaClient.Service
{
    
    
    /// <summary>
    /// 租赁开单录入串号
    /// </summary>
    public class LendSerialStartForm : Form
    {
        /// <summary>
        /// The six hidden fields get no event handler here; they are only looked up and exposed as
        /// internal fields.
        /// </summary>
        internal Galbenia.Windows.Controls.HiddenField ptypeid;
        internal Galbenia.Windows.Controls.HiddenField btypeid;
        internal Galbenia.Windows.Controls.HiddenField ktypeid;
        internal Galbenia.Windows.Controls.HiddenField ifBorrow;
        internal Galbenia.Windows.Controls.HiddenField serialCount;
        internal Galbenia.Windows.Controls.HiddenField needClose;
        internal Galbenia.Windows.Controls.TextEdit serial;
        internal Galbenia.Windows.Controls.Button @add;
        internal Galbenia.Windows.Controls.Button mAdd;
        internal Galbenia.Windows.Controls.Label iniSerialQty;
        internal Galbenia.Windows.Controls.Label preDo;
        /// <summary>
        /// showSerial and querySerial get no handler of their own; of the query controls only
        /// btnQuery and btnQueryAll are wired.
        /// </summary>
        internal Galbenia.Windows.Controls.CheckBox showSerial;
        internal Galbenia.Windows.Controls.TextEdit querySerial;
        internal Galbenia.Windows.Controls.Button btnQuery;
        internal Galbenia.Windows.Controls.XWGrid grid;
        internal Galbenia.Windows.Controls.Button btnQueryAll;
        internal Galbenia.Windows.Controls.Button btnDel;

        protected override void InitializeAction()
        {
			this.ptypeid = base.GetControl<Galbenia.Windows.Controls.HiddenField>("ptypeid");
			this.btypeid = base.GetControl<Galbenia.Windows.Controls.HiddenField>("btypeid");
			this.ktypeid = base.GetControl<Galbenia.Windows.Controls.HiddenField>("ktypeid");
			this.ifBorrow = base.GetControl<Galbenia.Windows.Controls.HiddenField>("ifBorrow");
			this.serialCount = base.GetControl<Galbenia.Windows.Controls.HiddenField>("serialCount");
			this.needClose = base.GetControl<Galbenia.Windows.Controls.HiddenField>("needClose");
			this.serial = base.GetControl<Galbenia.Windows.Controls.TextEdit>("serial");
			this.add = base.GetControl<Galbenia.Windows.Controls.Button>("add");
			this.mAdd = base.GetControl<Galbenia.Windows.Controls.Button>("mAdd");
			this.iniSerialQty = base.GetControl<Galbenia.Windows.Controls.Label>("iniSerialQty");
			this.preDo = base.GetControl<Galbenia.Windows.Controls.Label>("preDo");
			this.showSerial = base.GetControl<Galbenia.Windows.Controls.CheckBox>("showSerial");
			this.querySerial = base.GetControl<Galbenia.Windows.Controls.TextEdit>("querySerial");
			this.btnQuery = base.GetControl<Galbenia.Windows.Controls.Button>("btnQuery");
			this.grid = base.GetControl<Galbenia.Windows.Controls.XWGrid>("grid");
			this.btnQueryAll = base.GetControl<Galbenia.Windows.Controls.Button>("btnQueryAll");
			this.btnDel = base.GetControl<Galbenia.Windows.Controls.Button>("btnDel");

            LendSerialStartAction action = ((LendSerialStartAction)(this.Action));
            base.Loaded += new System.EventHandler(action.DoFormLoaded);
            // EnterPress uses a typed handler with EnterPressEventArgs, unlike the plain
            // EventHandler Click events wired after it.
            this.serial.EnterPress += new System.EventHandler<EnterPressEventArgs>(action.doEnterAdd);
            this.add.Click += new System.EventHandler(action.doAdd);
            this.mAdd.Click += new System.EventHandler(action.doMAdd);
            this.btnQuery.Click += new System.EventHandler(action.doQuery);
            this.btnQueryAll.Click += new System.EventHandler(action.doQueryAll);
            this.btnDel.Click += new System.EventHandler(action.doDel);
        }
    }
}
