/*
 * Shows a warning page for bill rows that would push stock past its lower limit on outbound or its
 * upper limit on inbound. Initialize takes the rows from PageParams["data"] and the direction from
 * PageParams["inout"], adds a computed "leaveQty" to each row, and switches grid columns, captions
 * and texts between outbound and inbound wording. The grid is bound last, so it shows the added
 * value.
 */
using Galbenia.Windows.Controls;
using System.Collections;
using Carpa.Collections;
using CarpaServer.Vch.AlarmOrTips.Proxy;
using Galbenia.Windows.Gaml;
namespace CarpaClient.Vch.AlarmOrTips
{
    
    
    public class AlarmStockLimitationAction : PageAction<AlarmStockLimitationForm, AlarmStockLimitationServiceProxy>
    {
        
        public override void Initialize()
        {
            base.Initialize();

            // Each item is cast to IHashObject in the loop below, and the first item is indexed
            // later, so the list is expected to hold at least one such row.
            IList dataSource = this.PageParams["data"] as IList;
            int inout = (int)this.PageParams["inout"];
            
            decimal leaveQty = 0;
            // For example, stockqty 10 and curinoutqty 3 give leaveQty 7 when outbound and 13 when
            // inbound.
            foreach (IHashObject obj in dataSource)
            {
                //根据出入库类型，计算出库存
                if (inout == (int)AlarmStockInOutType.Out)
                    leaveQty = obj.GetValue<decimal>("stockqty") - obj.GetValue<decimal>("curinoutqty");
                else
                    leaveQty = obj.GetValue<decimal>("stockqty") + obj.GetValue<decimal>("curinoutqty");

                obj.Add("leaveQty" , leaveQty);
            }
            
            // Only the first row is checked: if it carries "rowindexs", that column is shown
            // instead of "rowindex" for the whole grid.
            if((dataSource[0] as IHashObject).ContainsKey("rowindexs"))
            {
                this.Form.grid.FindColumn("rowindex").IsVisible = false;
                this.Form.grid.FindColumn("rowindexs").IsVisible = true;
            }
            else
            {
                this.Form.grid.FindColumn("rowindex").IsVisible = true;
                this.Form.grid.FindColumn("rowindexs").IsVisible = false;
            }
            
            this.Form.grid.FindColumn("curinoutqty").Caption = inout == (int)AlarmStockInOutType.Out ? "当前出库数量" : "当前入库数量";
            this.Form.grid.FindColumn("leaveQty").Caption = inout == (int)AlarmStockInOutType.Out ? "出库后剩余" : "入库后累计";
            this.Form.grid.FindColumn("limitqty").Caption = inout == (int)AlarmStockInOutType.Out ? "当前库存下限" : "当前库存上限";

            string sSaleStkIn = inout == (int)AlarmStockInOutType.Out ? "出库" : "入库";
            string sLimitLimitation = inout == (int)AlarmStockInOutType.Out ? "下限" : "上限";
            // {0} takes the outbound or inbound word and {1} takes the lower or upper limit word,
            // both picked by the same inout test.
            this.Form.Title.Text = string.Format("★★ {0}仓库{1}超过警告！★★ ",sSaleStkIn,sLimitLimitation);
            this.Form.Tip_1.Text = string.Format("本单据明细中，包含{0}（基本单位）后将超过{0}仓库的库存{1}（基本单位）！ ", sSaleStkIn, sLimitLimitation);
            this.Form.Tip_2.Text = "您可以点击〖确认〗忽略此警告, 或者点击〖取消〗编辑单据";


            this.Form.grid.DataSource = dataSource;
        }
        
        public AlarmStockLimitationAction(AlarmStockLimitationForm form) : 
                base(form)
        {
        }
        
        public AlarmStockLimitationAction() : 
                base()
        {
        }
        
        protected override AlarmStockLimitationForm CreateForm()
        {
            return GamlReader.LoadForm<AlarmStockLimitationForm>("Vch/AlarmOrTips/AlarmStockLimitation.gaml");
        }
    }
}
