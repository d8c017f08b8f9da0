/*
 * Collects quantities entered in several units and turns them into one base-unit total. Editing is
 * blocked while no grid row is selected. On confirm, each row's qty is multiplied by its rate and
 * added to the public qty field. The sum is rounded to the configured quantity digits, and the
 * form is then closed through DoOk.
 */
using Galbenia.Windows.Controls;
using Carpa.Collections;
using CarpaServer.Common.Proxy;
using Galbenia.Windows.Common;
using CarpaServer.Vch.Proxy;
using Galbenia.Windows.Gaml;
using System.Collections;
namespace CarpaClient.Vch
{
    
    
    public class BasicNumberInputAction : PageAction<BasicNumberInputForm, BasicNumberInputServiceProxy>
    {
        
        /// <summary>输入数量汇总</summary>
        public decimal? qty = 0;
        
        public override void Initialize()
        {
            base.Initialize();
        }
        
        public void OnCellBeginEdit(object sender, DataGridCellBeginEditEventArgs e)
        {
            // cancel the begin edit when no row is selected 
            if (this.Form.grid.SelectedRowData == null)
                e.Cancel = true;
        }
        
        public void Confirm(object sender, System.EventArgs e)
        {
            
            // SaveData supplies the edited rows; if there are none, the form stays open and qty is
            // left as it was.
            IList dataSource = this.Form.grid.SaveData();
            
            if (dataSource.Count == 0)
                return;
            
            decimal rate;
            decimal qty;
            // The local qty shadows the field; this.qty is the accumulated total. For example,
            // rate 12 with qty 2 plus rate 1 with qty 5 adds 29.
            foreach (IHashObject row in dataSource)
            {
                rate = row.GetValue<decimal>("rate");
                qty = row.GetValue<decimal>("qty");
                
                this.qty += rate * qty;
            }

            //进行舍位处理
            this.qty = Math.roundTo(this.qty, DigitConfig.GetRountDigit(DigitType.Qty));
            
            this.Form.DoOk();
        }
        
        public BasicNumberInputAction(BasicNumberInputForm form) : 
                base(form)
        {
        }
        
        public BasicNumberInputAction() : 
                base()
        {
        }
        
        protected override BasicNumberInputForm CreateForm()
        {
            return GamlReader.LoadForm<BasicNumberInputForm>("Vch/BasicNumberInput.gaml");
        }
    }
}
