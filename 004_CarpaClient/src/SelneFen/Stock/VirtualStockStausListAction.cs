/*
 * Drives the virtual stock status report. Initialize fills header fields from PageParams and masks
 * the price, cost and recommended-price columns by permission. Most grid handlers clone
 * Form.grid.Pager.QueryParams, change one key and call Refresh with it, so the other filters are
 * kept. Other handlers open related pages (stock line, distribution, detail, free-item query,
 * warehouse and filter selectors, formula and sales settings) and pass the selected row's typeid
 * plus chosen PageParams keys. Results from those dialogs come back through Ok handlers attached
 * after ExecuteModal, and server calls recount draft and order quantities.
 */
using CarpaClient.Sale;
using CarpaClient;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Carpa.Collections;
using Galbenia.Common;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Controls.Primitives;
using Galbenia.Windows.Gaml;
using CarpaServer.Stock.Proxy;
using SelneFen.Sale;
using CarpaClient.Plug;
using CarpaClient.Stock;

namespace SelneFen.Stock
{
    /// <summary>
    /// 业务查询-库存-虚拟库存状况表-业务动作
    /// </summary>
    public class VirtualStockStausListAction : ReportBasePager<VirtualStockStausListForm, VirtualStockStausListServiceProxy>
    {
        public override void Initialize()
        {
            base.Initialize();
            Form.ktypeid.Value = PageParams["ktypeid"];
            Form.showptypeinfo.Value = PageParams["showptypeinfo"].ToString();
            // An empty ktypeid shows the 所辖仓库 label in the hint and both name fields instead of
            // ktypename. The ToString calls require ktypeid and showptypeinfo to be present, and
            // ktypename as well whenever ktypeid is non-empty.
            Form.strhint.Text = PageParams["ktypeid"].ToString() == "" ? "（查询仓库:所辖仓库）" : "（查询仓库:" + PageParams["ktypename"].ToString() + "）";
            Form.ktypename.Value = Form.ktypename1.Value = PageParams["ktypeid"].ToString() == "" ? "所辖仓库" : PageParams["ktypename"].ToString();
            Form.stypeid.Value = PageParams.GetValue<string>("stypeid");
            Form.BtnShowUnit.IsVisible = UserConfig.DoubleUnit;
            // Unit index 3 disables the double-unit toggle; doonchange applies the same rule when
            // the unit selection changes.
            Form.BtnShowUnit.IsEnabled = Form.unit.SelectedIndex == 3 ? false : true;
            Form.BtnSeExpress.IsVisible = CarpaClient.Limit.LIMIT_VIRTUALSTOCKSTATUS_EXPRESS_SET;
            //成本和金额根据权限，进行展示
            Form.grid.FindColumn("price").ReplaceText = ShowCostPrice();
            Form.grid.FindColumn("costtotal").ReplaceText = ShowCostPrice();
            // recprice is masked like price and costtotal but checked against LIMIT_CHECKRECPRICE.
            // A permitted user gets an empty ReplaceText, anyone else sees ****.
            Form.grid.FindColumn("recprice").ReplaceText = CarpaClient.Limit.LIMIT_CHECKRECPRICE ? "" : "****";
        }

        /// <summary>
        /// 重算表草稿库存
        /// </summary>
        public void RecountDraftQty( object sender, EventArgs e )
        {
            // The server recount returns a bool that picks the message. The delegate handed to
            // MessageBox.Show reloads the grid with its current params.
            string Check = this.Service.RecountDraftQty() ? "草稿库存重算成功！" : "草稿库存重算失败！";
            MessageBox.Show(Check, delegate { this.Form.grid.Pager.Refresh(); });
        }

        /// <summary>
        /// 通过权限控制显示成本和金额
        /// </summary>
        /// <returns></returns>
        private string ShowCostPrice()
        {
            return CarpaClient.Limit.LIMIT_CHECKCOSTPRICE ? "" : "****";
        }

        /// <summary>
        /// 导出权限
        /// </summary>
        public override bool ExportLimit()
        {
            return CarpaClient.Limit.LIMIT_VIRTUALSTOCKSTATUS_EXPORT;
        }
        /// <summary>
        /// 打印权限
        /// </summary>
        public override bool PrintLimit()
        {
            return CarpaClient.Limit.LIMIT_VIRTUALSTOCKSTATUS_PRINT;
        }

        /// <summary>
        /// 商品流水帐
        /// </summary>
        public void doShowLine(object sender, EventArgs e)
        {
            // This writes into the pager's own QueryParams rather than a clone, so unitconvert=3
            // stays in place for later refreshes of this grid.
            this.Form.grid.Pager.QueryParams["unitconvert"] = 3;
            new LineTraveler("ptype", "typeid", "00000").ShowLine(this.Form.grid,
                 ObjectFactory.Create<PageAction>(typeof(VirtualStockStausLineAction)));
        }

        /// <summary>
        /// 根据商品名称排序
        /// </summary>
        public void doSortByFullName(object sender, EventArgs e)
        {
            // The clone keeps the current filters and changes only the sort key. The two buttons
            // then swap, so only the other sort order is offered.
            IHashObject q = Form.grid.Pager.QueryParams.Clone();
            q["sortfield"] = "fullname";
            Form.grid.Pager.Refresh(q);
            Form.btnFullName.IsVisible = false;
            Form.btnUserCode.IsVisible = true;
        }

        /// <summary>
        /// 根据商品编码排序
        /// </summary>
        public void doSortByUserCode(object sender, EventArgs e)
        {
            IHashObject q = Form.grid.Pager.QueryParams.Clone();
            // An empty sortfield is the counterpart of fullname in doSortByFullName and is paired
            // with showing the full-name button again.
            q["sortfield"] = "";
            Form.grid.Pager.Refresh(q);
            Form.btnFullName.IsVisible = true;
            Form.btnUserCode.IsVisible = false;
        }

        /// <summary>
        /// 商品库存分布
        /// </summary>
        public void doDistribute(object sender, EventArgs e)
        {
            IHashObject h = Form.grid.SelectedRowData;
            if (null == h) return;
            // Rows with child products (sonnum greater than 0) are reported, and only leaf rows
            // are meant to open the distribution report.
            if (h.GetValue<int>("sonnum") > 0)
            {
                UIUtils.CheckError(true, "节点商品不允许查看库存分布！");
            }

            //打开商品库存分布表
            PageAction distributionAction = ObjectFactory.Create<PageAction>(typeof(StockDistributeAction));
            // The distribution page gets the row's typeid and several values from this page:
            // stypeid (default MainAction.DefaultStypeId), showstockstop (default 0) and
            // ptypecategoryid. startdate is blank, and isshowstop is fixed at 0.
            distributionAction.PageParams["typeid"] = h["typeid"].ToString();
            distributionAction.PageParams["startdate"] = "";
            distributionAction.PageParams["flag"] = "3";
            distributionAction.PageParams["configid"] = ConfigId.VirtualStockStausList;
            distributionAction.PageParams["stypeid"] = PageParams.GetValue<string>("stypeid", MainAction.DefaultStypeId);
            distributionAction.PageParams["isshowstop"] = 0;
            distributionAction.PageParams["showstockstop"] = PageParams.GetValue<int>("showstockstop", 0);
            distributionAction.PageParams["ptypecategoryid"] = PageParams.GetValue<string>("ptypecategoryid");
            distributionAction.ExecuteModal();
        }
        /// <summary>
        /// 仓库查询
        /// </summary>
        public void doSelectStock(object sender, EventArgs e)
        {
            var action = ObjectFactory.Create<PageAction>(typeof(SingleStockSelectorAction));
            action.ExecuteModal();
            // The Ok handler is attached after ExecuteModal. When it fires, the chosen warehouse
            // goes into a clone of the query, ktypeid, ktypename1 and the hint, and the grid
            // re-queries with that clone.
            action.Form.Ok += (sender2, e2) =>
            {
                IHashObject h = action.Form.SaveData();
                IHashObject q = Form.grid.Pager.QueryParams.Clone();
                q["ktypeid"] = h["ktypeid"].ToString();
                q["ktypename"] = h["ktypename"].ToString();
                Form.ktypeid.Value = q["ktypeid"];
                Form.ktypename1.Value = q["ktypename"];
                Form.strhint.Text = "（查询仓库:" + h["ktypename"].ToString() + "）";
                Form.grid.Pager.Refresh(q);
            };
        }
        /// <summary>
        /// 自由项筛选
        /// </summary>
        public void doPtypeQuery(object sender, EventArgs e)
        {
            var action = ObjectFactory.Create<PageAction>(typeof(PtypeSxFilterAction));
            action.ExecuteModal();
            // On Ok, the six filter fields replace the matching keys in a copy of the current
            // query, each defaulting to an empty string. typeid is cleared and unitconvert set to
            // 3, and the result opens the virtual stock line page as an MDI page instead of
            // refreshing this grid.
            action.Form.Ok += (sender2, e2) =>
            {
                IHashObject h = action.Form.SaveData();
                IHashObject q = Form.grid.Pager.QueryParams.Clone();
                q["usercode"] = h.GetValue<string>("usercode", "");
                q["fullname"] = h.GetValue<string>("fullname", "");
                q["entrycode"] = h.GetValue<string>("entrycode", "");
                q["standard"] = h.GetValue<string>("standard", "");
                q["type"] = h.GetValue<string>("type", "");
                q["area"] = h.GetValue<string>("area", "");
                q["typeid"] = "";
                q["unitconvert"] = 3;
                //库存流水账
                var stockLineAction = ObjectFactory.Create<PageAction>(typeof(VirtualStockStausLineAction));
                q.CopyTo(stockLineAction.PageParams);
                stockLineAction.ExecuteMDI();
            };
        }

        /// <summary>
        /// 设置改变行颜色
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void doRowRendering(Object sender, DataGridRowRenderingEventArgs e)
        {
            // The colour does not depend on the row's data. Every rendered row gets blue text when
            // the grid has at least one of the columns zmqty, sjczkc, kfhdqty or kxsdhqty.
            for (int i = this.Form.grid.Columns.Count, idx = 0; idx < i; idx++)
            {
                if (this.Form.grid.Columns[idx].DataField == "zmqty" || this.Form.grid.Columns[idx].DataField == "sjczkc" ||
                    this.Form.grid.Columns[idx].DataField == "kfhdqty" || this.Form.grid.Columns[idx].DataField == "kxsdhqty")
                {
                    e.TextColor = "blue";
                }
            }
        }

        /// <summary>
        /// Form加载事件
        /// </summary>
        public void DoFormLoading(object sender, EventArgs e)
        {
            // When AllowXiWa is false, the typeid column shows a fixed list of product fields; the
            // cast requires that column to be an XWBaseInfoColumn.
            if (!Form.grid.AllowXiWa)
                (Form.grid.Columns["typeid"] as XWBaseInfoColumn).DisplayFields = "usercode,fullname,entrycode,standard,type,area,unit1";
            // recprice starts hidden here, and doAfterDataBind later sets its DesignVisible to
            // true.
            Form.grid.FindColumn("recprice").IsVisible = false;
        }

        /// <summary>
        /// 列选择事件【大数据列检查计算】
        /// </summary>
        public void DoSelect(object sender, EventArgs e)
        {
            new CarpaClient.CreateMenu.LIMIT_VIRTUALSTOCKSTATUS() { _Form = this.Form }.ExecuteCreatPage();
        }

        public void doShowExplain(object sender, EventArgs e)
        {
            string explain = @"---
实际存在库存 = 账面库存 + 借进 - 借出
可发货数量 = 账面库存 + 草稿入库 - 草稿出库
可销售订货数量 = 账面库存+已采购订货数量-已订货草稿出库+已订货草稿入库-已销售订货数量
虚拟库存（默认） = 账面库存 + 已采购订货数量 - 已销售订货数量 + 草稿入库 - 草稿出库
------
备注：虚拟库存可以按照企业的要求进行公式自定义设置，并体现在软件的相关业务管控中";
            // The formula text is fixed and passed to CheckAlert with the condition set to true.
            UIUtils.CheckAlert(true, explain);
        }
        /// <summary>
        /// 打开公式计算
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void doSetExpress(object sender, EventArgs e)
        {
            PageAction virtualStockAction = ObjectFactory.Create<PageAction>(typeof(VirtualStockExpressSetAction));
            virtualStockAction.ExecuteModal();
            // After the formula dialog's Ok, the grid reloads with its existing params, so its
            // quantities come back under the newly set formula.
            virtualStockAction.Form.Ok += (sender2, e2) =>
            {
                //刷新表头
                Form.grid.Pager.Refresh();
            };
        }


        /// <summary>
        /// 明细操作
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void doShowDetail(object sender, EventArgs e)
        {
            doDetail(sender, e);
        }

        /// <summary>
        /// 获取当前焦点列对应的数据字段
        /// </summary>
        public string GetBasicInfoDataField()
        {
            Column col = Form.grid.FocusedColumn;
            String fieldName = col.DataField;
            // The match ignores case, and any such field maps to name. For example, a focused
            // column named ptypeid_code returns name, while qty returns qty.
            if (col.DataField.ToLower().IndexOf("typeid_") >= 0)//自定义字段
                fieldName = "name";
            return fieldName;
        }

        /// <summary>
        /// 双单位、基础单位切换
        /// </summary>
        public void doShowUnit(object sender, EventArgs e)
        {
            Form.unit.IsEnabled = true;
            Form.BtnShowUnit.IsEnabled = false;
            IHashObject q = Form.grid.Pager.QueryParams.Clone();
            // A missing ifdisplayunit counts as false, so the first click turns it on. The toggle
            // button stays disabled until the refresh callback re-enables it.
            q["ifdisplayunit"] = !(q.GetValue<bool>("ifdisplayunit", false));
            Form.grid.Pager.Refresh(q, () => { Form.BtnShowUnit.IsEnabled = true; });
            string title = "虚拟库存状况表";
            // The title and the unit selector follow the new flag, not the refresh result.
            // Double-unit mode disables the unit selector; single-unit mode keeps it enabled from
            // the first line of the method.
            if (q.GetValue<bool>("ifdisplayunit", false))
            {
                title = "虚拟库存状况表-双单位格式";
                Form.unit.IsEnabled = false;
            }
            Form.Title = title;
            Form.TitleLabel.Text = title;
            Form.ReportAction.ReportName = title;

        }
        public void doDetail(object sender, EventArgs e)
        {
            // Nothing opens when no row is selected or the detail-query permission is missing.
            if (this.Form.grid.SelectedRowData == null) return;

            if (!CarpaClient.Limit.LIMIT_VIRTUALSTOCKSTATUS_DETAIL_QUERY) return;

            IHashObject saveData = Form.SaveData();
            IHashObject h = Form.grid.SelectedRowData;
            PageAction action = ObjectFactory.Create<PageAction>(typeof(StockDetailInputAction));
            // The detail page starts from a clone of all the form data. typeid and ptypeid both
            // take the row's typeid, and parid, isshowstop, showstockstop and ptypecategoryid are
            // added on top.
            action.PageParams = saveData.Clone();
            action.PageParams["typeid"] = h["typeid"];
            action.PageParams["ptypeid"] = h["typeid"];
            action.PageParams["parid"] = h["parid"];
            action.PageParams["isshowstop"] = 0;
            action.PageParams["showstockstop"] = PageParams.GetValue<int>("showstockstop", 0);
            action.PageParams["ptypecategoryid"] = PageParams.GetValue<string>("ptypecategoryid");
            action.ExecuteModal();
        }
        /// <summary>
        /// 鼠标移到行上提示（商品编码/商品名称）
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void RowMouseEnter(object sender, DataGridRowMouseEnterEventArgs e)
        {
            new SetTipListTraveler().Set(sender, e);
        }
        /// <summary>
        /// 切换单位
        /// </summary>
        public void doonchange(object sender, EventArgs e)
        {
            IHashObject ih = Form.SaveData();
            // This re-queries with the form's saved data rather than the pager's current
            // QueryParams, with unitconvert taken from the unit selector. Index 3 disables the
            // double-unit toggle, as in Initialize.
            ih["unitconvert"] = Form.unit.Value.ToString();
            if (Form.unit.SelectedIndex == 3)
            {
                Form.BtnShowUnit.IsEnabled = false;
            }
            else
                Form.BtnShowUnit.IsEnabled = true;
            Form.grid.Pager.Refresh(ih);
        }
        /// <summary>
        /// 销售相关设置
        /// </summary>
        public void doSaleQtySet(object sender, EventArgs e)
        {
            var action = ObjectFactory.Create<PageAction>(typeof(SaleQtySetAction));
            action.ExecuteModal();
            action.Form.Ok += (sender1, e1) =>
            {
                IHashObject ih = action.Form.SaveData();
                // Values saved from the settings dialog overwrite matching PageParams and flag
                // becomes "1". The whole form is then rebuilt from its GAML with these params,
                // rather than only refreshing the grid.
                ih.CopyTo(PageParams);
                PageParams["flag"] = "1";
                Form.Refresh("Stock/VirtualStockStausList.gaml", PageParams);
            };
        }
        /// <summary>
        /// 数据绑定后显示字段内容
        /// </summary>
        internal void doAfterDataBind(object sender, EventArgs e)
        {
            Form.grid.FindColumn("recprice").DesignVisible = true;
            base.doAfterDataBind(sender, e);
        }

        /// <summary>
        /// 自由项查询
        /// </summary>
        internal void doItemsQuery(object sender, EventArgs e)
        {
            IHashObject selectData = Form.grid.SelectedRowData;
            if (selectData == null) return;
            // Any non-zero sonnum only shows a message. A leaf row goes on to the server check,
            // and a product without free items is reported before the query page opens.
            if (selectData.GetValue<int>("sonnum")!= 0)
            {
                MessageBox.Show("只能选择某一个具体商品查看！");
            }
            else
            {
                var res = Service.judgePtypeIsUseCusItem(selectData["typeid"].ToString());
                UIUtils.CheckError(!res, "【系统提示】\n\n商品没有启用自由项！");

                PageAction action = ObjectFactory.Create<PageAction>(typeof(VirtualStcokItemQueryAction));
                action.PageParams["ptypeid"] = selectData["typeid"];
                action.PageParams["showstockstop"] = PageParams.GetValue<int>("showstockstop", 0);
                // Without SysData.IfSType, stypeid is fixed to "00000" rather than read from
                // PageParams.
                action.PageParams["stypeid"] = SysData.IfSType ? PageParams["stypeid"] : "00000";
                action.PageParams["ktypeid"] = PageParams["ktypeid"];
                action.ExecuteModal();
            }
        }
        /// <summary>
        /// 订单、草稿数量重算
        /// </summary>
        internal void RecountOrderQty(object sender, System.EventArgs e)
        {
            // Same pattern as RecountDraftQty: the bool result picks the message, and the callback
            // reloads the grid.
            string Check = this.Service.RecountOrderQty() ? "订单库存重算成功！" : "订单库存重算失败！";
            MessageBox.Show(Check, delegate { this.Form.grid.Pager.Refresh(); });
        }

        /// <summary>
        /// 过滤库存为零商品
        /// </summary>
        internal void doHiddenZeroQty(object sender, System.EventArgs e)
        {
            // The button text holds the current state. While it reads 不显示库存为零, showzeroqty becomes
            // 0 in both PageParams and the query clone, and after the refresh the text flips to
            // 显示库存为零. The next click sends 1 and flips the text back.
            PageParams["showzeroqty"] = ((ButtonBase)Form.btnHiddenZero).Text == "不显示库存为零" ? 0 : 1;
            int showzeroqty = ((ButtonBase)Form.btnHiddenZero).Text == "不显示库存为零" ? 0 : 1;
            IHashObject q = Form.grid.Pager.QueryParams.Clone();
            q["showzeroqty"] = showzeroqty;
            Form.grid.Pager.Refresh(q, () => {
                ((ButtonBase)Form.btnHiddenZero).Text = ((ButtonBase)Form.btnHiddenZero).Text == "不显示库存为零" ? "显示库存为零" : "不显示库存为零"; });
        }

        public VirtualStockStausListAction(VirtualStockStausListForm form )
			: base(form)
		{
		}
		public VirtualStockStausListAction()
		{
		}
		protected override VirtualStockStausListForm CreateForm()
		{
			return GamlReader.LoadForm<VirtualStockStausListForm>("Stock/VirtualStockStausList.gaml");
		}
    }
}
