/*
 * Runs an unsold-goods query page. Initialize hides and disables four stock-quantity columns and
 * reads the operator's ctypeid and cfullname from the form data. It then sets up the
 * BranchType/Branch group, so that non-Jm operators start on branch 00001 and Jm operators are
 * locked to their own branch. doStat validates the dates and the branch, refreshes the grid pager,
 * and then shows and enables only the columns that match the ListValue entry of the query data.
 * The button handlers pass the form data, plus the selected row's ptypeid for the detail view, as
 * page parameters to two other pages. changeSalePercent keeps the salenum label and the mode value
 * in step with the percent selector.
 */
using System;
using Galbenia.Windows.Controls;
using Carpa.Collections;
using Galbenia.Windows.Common;
using Galbenia.Windows.Gaml;
using CarpaClient.Selector;
using CarpaServer.SaleSystem.Proxy;
using Carpa.Net;

namespace CarpaClient.SaleSystem
{
    public class UQryUnsalableGoodsAction : PageAction<UQryUnsalableGoodsForm, UQryUnsalableGoodsServiceProxy>
    {
        /// <summary>
        /// Set by Initialize and required by doStat, which reads its Text and Value before every
        /// query.
        /// </summary>
        private XWSelectorEdit Branch;
        private BCGroupControl _BCGroup;

        public UQryUnsalableGoodsAction(UQryUnsalableGoodsForm form)
            : base(form)
        {
        }

        public UQryUnsalableGoodsAction()
        {
        }

        protected override UQryUnsalableGoodsForm CreateForm()
        {
            return GamlReader.LoadForm<UQryUnsalableGoodsForm>("SaleSystem/UQryUnsalableGoods.gaml");
        }
       
        public override void Initialize()
        {
            base.Initialize();

            #region 设置各种条件值
            // All four stock-quantity columns start hidden, and doStat shows one or two of them
            // once ListValue is known.
            Form.grid.FindColumn("inStockQty").IsVisible = false;
            Form.grid.FindColumn("inistockqty").IsVisible = false;
            Form.grid.FindColumn("NowStockQty").IsVisible = false;
            Form.grid.FindColumn("otherstockqty").IsVisible = false;

            // The columns are disabled as well as hidden, and each case in doStat sets both flags
            // together for all four columns.
            Form.grid.FindColumn("inStockQty").IsEnabled = false;
            Form.grid.FindColumn("inistockqty").IsEnabled = false;
            Form.grid.FindColumn("NowStockQty").IsEnabled = false;
            Form.grid.FindColumn("otherstockqty").IsEnabled = false;

            IHashObject userdata = Form.SaveData().Clone();
            //当前进入操作员的ID与姓名
            String cTypeid = userdata.GetValue<string>("ctypeid");
            String cFullname = userdata.GetValue<string>("cfullname");

            _BCGroup = new BCGroupControl(Form, Form.BranchGroup, "BranchType", "Branch");
            // Only sKtype is registered for clearing, on both branch indexes.
            String clearControls = Form.sKtype.Name;
            _BCGroup.TCControl_SetClearControls(0, clearControls);
            _BCGroup.TCControl_SetClearControls(1, clearControls);

            Branch = Form.FindControl<XWSelectorEdit>("Branch");
            var rdo = Form.FindControl("BranchType") as RadioButtonList;
            //分支机构单选，内部机构和外部机构选择器设置
            rdo.Change += delegate
            {
                if (rdo.SelectedIndex == 0)
                {

                }
                else
                {

                }
            };
            //如果是Jm操作员，则默认查询机构为它所属的机构
            if (!AppUtils.IsJmOperator)
            {
                // Non-Jm operators start on branch value 00001, and no selector filters or select
                // types are set on this page.
                _BCGroup.TCControl_SetValueAndText("00001", "内部机构");
            }
            else
            {
                // Jm operators are locked to radio index 1, with the index-1 control disabled and
                // defaulted to their own ctypeid and cfullname.
                _BCGroup.RdoControl_SetIsEnabled(false);
                _BCGroup.RdoControl_SetSelectIndex(1);
                _BCGroup.TCControl_SetIsEnabled(1, false);
                _BCGroup.TCControl_SetDefaultValue(1, cTypeid);
                _BCGroup.TCControl_SetDefaultText(1, cFullname);
            }

            #endregion

        }
        //查询
        internal void doStat(object sender, EventArgs e)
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
            // Equal start and end dates pass this check.
            if (Convert.ToDateTime(Form.startdate.Value)>Convert.ToDateTime(Form.enddate.Value))
            {
                MessageBox.Show("开始日期不能大于结束日期！");
                return;
            }
            // A null Value counts as no branch, as an empty Text does.
            if (Branch.Text == "" || Branch.Value == null || Branch.Value.ToString() == "")
            {
                MessageBox.Show("请先选择分支机构后再查询！");
                Branch.Focus();
                return;
            }
          
            // The same saved-data object feeds both the pager refresh and the ListValue read
            // below.
            IHashObject oQueryDatas = Form.SaveData();
            Form.grid.Pager.Refresh(oQueryDatas);
          
            // ListValue is read after the refresh is started, so the column layout changes
            // together with the new query.
            string str = oQueryDatas["ListValue"].ToString();
            // B shows only inStockQty, E shows inStockQty and inistockqty, N shows only
            // NowStockQty, and O shows only otherstockqty. Each shown column is enabled and the
            // rest are disabled. Any other value leaves the columns as they were.
            switch (str)
            {
                case "B":
                    this.Form.grid.FindColumn("inStockQty").IsVisible = true;
                    this.Form.grid.FindColumn("inistockqty").IsVisible = false;
                    this.Form.grid.FindColumn("NowStockQty").IsVisible = false;
                    this.Form.grid.FindColumn("otherstockqty").IsVisible = false;

                    this.Form.grid.FindColumn("inStockQty").IsEnabled = true;
                    this.Form.grid.FindColumn("inistockqty").IsEnabled = false;
                    this.Form.grid.FindColumn("NowStockQty").IsEnabled = false;
                    this.Form.grid.FindColumn("otherstockqty").IsEnabled = false;
                    break;

                case "E":
                    this.Form.grid.FindColumn("inStockQty").IsVisible = true;
                    this.Form.grid.FindColumn("inistockqty").IsVisible = true;
                    this.Form.grid.FindColumn("NowStockQty").IsVisible = false;
                    this.Form.grid.FindColumn("otherstockqty").IsVisible = false;

                    this.Form.grid.FindColumn("inStockQty").IsEnabled = true;
                    this.Form.grid.FindColumn("inistockqty").IsEnabled = true;
                    this.Form.grid.FindColumn("NowStockQty").IsEnabled = false;
                    this.Form.grid.FindColumn("otherstockqty").IsEnabled = false;
                    break;

                case "N":
                    this.Form.grid.FindColumn("inStockQty").IsVisible = false;
                    this.Form.grid.FindColumn("inistockqty").IsVisible = false;
                    this.Form.grid.FindColumn("NowStockQty").IsVisible = true;
                    this.Form.grid.FindColumn("otherstockqty").IsVisible = false;

                    this.Form.grid.FindColumn("inStockQty").IsEnabled = false;
                    this.Form.grid.FindColumn("inistockqty").IsEnabled = false;
                    this.Form.grid.FindColumn("NowStockQty").IsEnabled = true;
                    this.Form.grid.FindColumn("otherstockqty").IsEnabled = false;
                    break;

                case "O":
                    this.Form.grid.FindColumn("inStockQty").IsVisible = false;
                    this.Form.grid.FindColumn("inistockqty").IsVisible = false;
                    this.Form.grid.FindColumn("NowStockQty").IsVisible = false;
                    this.Form.grid.FindColumn("otherstockqty").IsVisible = true;

                    this.Form.grid.FindColumn("inStockQty").IsEnabled = false;
                    this.Form.grid.FindColumn("inistockqty").IsEnabled = false;
                    this.Form.grid.FindColumn("NowStockQty").IsEnabled = false;
                    this.Form.grid.FindColumn("otherstockqty").IsEnabled = true;
                    break;
            }
        }

        #region 按钮事件
        //查看出售明细
        internal void doShowCSMX(object sender, EventArgs e)
        {
            // Opens the sale-detail page with the whole form's data as its page parameters, and no
            // selected row is needed.
            IHashObject queryParams = Form.SaveData().Clone();
            UQryUnsalableGoodsCSMXAction qf = new UQryUnsalableGoodsCSMXAction();
            qf.PageParams = queryParams;
            qf.ExecuteMDI();
        }

        //查看明细
        internal void doShowMX(object sender, EventArgs e)
        {
            // Nothing happens without a selected row. Otherwise the row's ptypeid is laid over the
            // form data, which becomes the detail page's parameters.
            IHashObject selectDatas = Form.grid.SelectedRowData;
            if (selectDatas == null) return;
            IHashObject queryParams = Form.SaveData().Clone();
            queryParams["ptypeid"] = selectDatas["ptypeid"];
            UQryUnSalebleDetailAction qf = new UQryUnSalebleDetailAction();
            qf.PageParams = queryParams;
            qf.ExecuteMDI();
        }
        //切换销售比例输入框标签及mode值
        internal void changeSalePercent(object sender, EventArgs e)
        {
            // Index 0 labels salenum as "sale ratio at or above" and sets mode to PS. Any other
            // index labels it "at or below" and sets mode to PU.
            if (Form.changeSalePercentname.SelectedIndex == 0)
            {
                Form.salenum.Label = "销售比例大于等于";
                Form.mode.Value = "PS";
            }
            else
            {
                Form.salenum.Label = "销售比例小于等于";
                Form.mode.Value = "PU";
            }
        }
        #endregion
    }
}
