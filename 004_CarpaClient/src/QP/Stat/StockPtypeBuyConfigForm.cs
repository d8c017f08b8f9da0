/*
 * Fetches the configuration form's two radio buttons, a panel, a selector and two check boxes by
 * name into internal fields; no event of any of these controls is subscribed in this class.
 */
using Galbenia.Windows.Controls;
namespace CarpaClient.QP.Stat
{
    
    
    /// <summary>
    /// 库存进销存配置
    /// </summary>
    public class StockPtypeBuyConfigForm : Form
    {
        /// <summary>
        /// Each field is internal, so other types in the same assembly can reach the controls once
        /// InitializeAction has filled them; before that call they hold null.
        /// </summary>
        internal Galbenia.Windows.Controls.RadioButton rad1;
        internal Galbenia.Windows.Controls.RadioButton rad2;
        internal Galbenia.Windows.Controls.VPanel stypePanel;
        internal Galbenia.Windows.Controls.XWSelectorEdit stype;
        internal Galbenia.Windows.Controls.CheckBox chk;
        internal Galbenia.Windows.Controls.CheckBox chj;

        protected override void InitializeAction()
        {
			this.rad1 = base.GetControl<Galbenia.Windows.Controls.RadioButton>("rad1");
			this.rad2 = base.GetControl<Galbenia.Windows.Controls.RadioButton>("rad2");
			this.stypePanel = base.GetControl<Galbenia.Windows.Controls.VPanel>("stypePanel");
			this.stype = base.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("stype");
			this.chk = base.GetControl<Galbenia.Windows.Controls.CheckBox>("chk");
			this.chj = base.GetControl<Galbenia.Windows.Controls.CheckBox>("chj");

            StockPtypeBuyConfigAction action = ((StockPtypeBuyConfigAction)(this.Action));
        }
    }
}
