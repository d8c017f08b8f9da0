/*
 * Runs a per-goods stock analysis query. Initialize fills the Opid2 and Opid3 drop-downs from
 * operator lists in the server context. ShowData checks that both dates are set and in order,
 * clears the grid, then refreshes its pager with a clone of the saved form data. ShowList and
 * ShowDetail open list and detail pages in MDI windows with the saved form data, without the date
 * check.
 */
using System;
using System.Collections.Generic;
using Carpa.Collections;
using Galbenia.Windows;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using CarpaClient.vch;
using CarpaServer.Buy.Proxy;

namespace CarpaClient.Buy
{
    public class StockAnalyseForGoodsAction : PageAction<StockAnalyseForGoodsForm, StockAnalyseForGoodsServiceProxy>
    {
        public override void Initialize()
        {
            base.Initialize();
            // Only the first output of GetOpTypeDataSource is used, after a leading "0=" entry.
            System.Collections.IList ddd2 = (System.Collections.IList)((GamlContext)ServerContext)["Opid2"];
            string val1 = "";
            string val2 = "";
            VchUtils.GetOpTypeDataSource(ddd2, out val1, out val2);
            Form.Opid2.ListItems = "0=," + val1;

            System.Collections.IList ddd3 = (System.Collections.IList)((GamlContext)ServerContext)["Opid3"];
            string val3 = "";
            string val4 = "";
            VchUtils.GetOpTypeDataSource(ddd3, out val3, out val4);
            Form.Opid3.ListItems = "0=," + val3;
        }
        
        /// <summary>
        /// Any failed check returns before the grid is cleared, so the previous result stays on
        /// screen.
        /// </summary>
        internal void ShowData(object sender, EventArgs e)
        {
            if (Form.startdate.Value == null)
            {
                MessageBox.Show("请正确设置开始日期！");
                return;
            }
            if (Form.enddate.Value == null)
            {
                MessageBox.Show("请正确设置结束日期！");
                return;
            }
            if (Convert.ToDateTime(Form.startdate.Value) > Convert.ToDateTime(Form.enddate.Value))
            {
                MessageBox.Show("开始日期不能大于结束日期！");
                return;
            }
            // Removes the old rows before the pager loads the new page.
            Form.GetControl<XWGrid>("grid").Clear();
            
            IHashObject cdata = this.Form.SaveData().Clone();
           
            Form.GetControl<DataGrid>("grid").Pager.Refresh(cdata);
        }
        internal void ShowList(object sender, EventArgs e)
        {
            PageAction act = new Buy.StockAnalyseForGoodsListAction();
            IHashObject cdata = this.Form.SaveData();
            act.PageParams = cdata;
            act.ExecuteMDI();
        }

        /// <summary>
        /// Opens the detail page with the current form values, whether or not the dates are valid.
        /// </summary>
        internal void ShowDetail(object sender, EventArgs e)
        {
            PageAction act = new Buy.StockAnalyseForGoodsDetailAction();
            IHashObject cdata = this.Form.SaveData();
            act.PageParams = cdata;
            act.ExecuteMDI();
        }
        #region  构造函数和CreateForm

        public StockAnalyseForGoodsAction(StockAnalyseForGoodsForm form) : base(form)
        {
        }

        public StockAnalyseForGoodsAction()
        {
        }

        protected override StockAnalyseForGoodsForm CreateForm()
        {
            return Galbenia.Windows.Gaml.GamlReader.LoadForm<StockAnalyseForGoodsForm>("Buy/StockAnalyseForGoods.gaml");
        }

        #endregion
    }
    
}
