/*
 * Drives a provider purchase analysis page. Initialize fills two operator dropdowns from the
 * server context lists "Opid2" and "Opid3", each with an extra "0" entry in front. ShowData checks
 * that both dates are set and in order, then clears the grid and reloads it through its pager with
 * a copy of the form's values. ShowList and ShowDetail open list and detail pages in MDI, using
 * the form values as page parameters. ShowGoodsInDetail opens an in-transit detail page for the
 * selected row's btypeid.
 */
using System;
using System.Windows.Browser;
using System.Collections;
using System.Collections.Generic;
using Carpa.Collections;
using Galbenia.Windows.Controls;
using CarpaClient.vch;
using MessageBox = Galbenia.Windows.Common.MessageBox;

namespace CarpaClient.Buy
{
    public class StockAnalyseForProviderAction : PageAction<StockAnalyseForProviderForm, CarpaServer.Buy.Proxy.StockAnalyseForProviderServiceProxy>
    {
        /// <summary>
        /// 开始初始化action
        /// </summary>
        public override void Initialize()
        {
            base.Initialize();

            //赋初始值。
            IList typelist = (IList)ServerContext["Opid2"];
            string listItems = "";
            string sCaption = "";
            VchUtils.GetOpTypeDataSource(typelist, out listItems, out sCaption);
            // Puts a "0=" entry with empty text ahead of the returned items.
            Form.Opid2.ListItems = "0=," + listItems;
            //赋初始值。
            IList typelis = (IList)ServerContext["Opid3"];

            string listItem = "";
            string sCaptions = "";
            VchUtils.GetOpTypeDataSource(typelis, out listItem, out sCaptions);
            Form.Opid3.ListItems = "0=," + listItem;

        }


        /// <summary>
        /// 显示分析数据
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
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
            // This check is reached only when both dates are set; equal start and end dates pass.
            if (Convert.ToDateTime(Form.startdate.Value) > Convert.ToDateTime(Form.enddate.Value))
            {
                MessageBox.Show("开始日期不能大于结束日期！");
                return;
            }
            // A clone of the form values is passed here, whereas ShowList and ShowDetail pass
            // SaveData's result directly.
            IHashObject param = Form.SaveData().Clone();
            //清空grid数据
            Form.GetControl<XWGrid>("grid").Clear();
            Form.GetControl<DataGrid>("grid").Pager.Refresh(param);
        }

        internal void ShowList(object sender, EventArgs e)
        {

            // Unlike ShowData, this opens the list page without checking the dates.
            PageAction act = new StockAnalyseForProviderListAction();
            IHashObject param = Form.SaveData();
            act.PageParams = param;
            act.ExecuteMDI();
        }

        internal void ShowDetail(object sender, EventArgs e)
        {
            PageAction act = new StockAnalyseForProviderDetailAction();

            IHashObject param = Form.SaveData();
            act.PageParams = param;
            act.ExecuteMDI();

        }

        /// <summary>
        /// 显示在途明细
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        internal void ShowGoodsInDetail(object sender, EventArgs e)
        {
            IHashObject data = Form.grid.SelectedRowData;
            // With no row selected, nothing opens.
            if (data == null) return;
            // Starts from the parameters of the grid's last query, so that query's filters carry
            // over to the detail page, with the row's btypeid and bfullname added.
            IHashObject param = Form.grid.Pager.QueryParams as IHashObject;
            //数据
            param["btypeid"] = data["btypeid"].ToString();
            param["bfullname"] = data["btypeid_bfullname"].ToString();

            PageAction act = new LoadInGoodsDetailAction() { PageParams = param };
            act.ExecuteMDI();
        }


        public StockAnalyseForProviderAction(StockAnalyseForProviderForm form)
            : base(form)
        {

        }
        public StockAnalyseForProviderAction()
        {

        }

        protected override StockAnalyseForProviderForm CreateForm()
        {
            return Galbenia.Windows.Gaml.GamlReader.LoadForm<StockAnalyseForProviderForm>("Buy/StockAnalyseForProvider.gaml");
        }
    }
}
