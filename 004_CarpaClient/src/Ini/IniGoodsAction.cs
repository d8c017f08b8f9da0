/*
 * Lists opening stock per goods item for a chosen branch and warehouse. Initialize limits the
 * branch selector according to the operator kind. doEdit checks the selected row and the query
 * that filled the grid, asks the server whether opening values may still change, and opens
 * IniGoodsEditAction; when that dialog confirms, its price, total, count and detail list are saved
 * and the grid row is refreshed. The other handlers open a path lookup, distribution and detail
 * views for the selected goods item.
 */
using System;
using System.Windows.Controls;

using Carpa.Collections;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using Carpa.Net;

using CarpaClient.Ini;
using CarpaClient.Selector;
using CarpaClient.Base;
using CarpaServer.Ini;
using CarpaServer.Ini.Proxy;
using CarpaClient.Common;

namespace CarpaClient.Ini
{
    /// <summary>
    /// 商品期初
    /// </summary>
    /// 
    public class IniGoodsAction : PageAction<IniGoodsForm, IniGoodsServiceProxy>, BaseIntf, BaseFzPathIntf
    {
        /// <summary>
        /// Helper built with this page; used by doFzGetPath to resolve a goods path.
        /// </summary>
        private BaseUtilsClient baseClient;
        public override void Initialize()
        {
            base.Initialize();
            this.baseClient = new BaseUtilsClient(this);
            if (AppUtils.IsJmOperator)
            {


                // The selector type code decides which branches the selector offers; franchise
                // operators see only their own.
                CarpaClient.Selector.SelectorUtils.SetSelectorSelectType(Form.Branch, "16");//若果是加盟操作员就只显示自己的类别

            }
            else
            {

                CarpaClient.Selector.SelectorUtils.SetSelectorSelectType(Form.Branch, "31");
            }
        }

        internal void doRowMouseEnter(object sender, DataGridRowMouseEnterEventArgs e)
        {
            if (Form.btnEdit.IsEnabled)
            {
                new SetTipBaseTraveler(true).SetTipBase(sender, e);
            }
        }
        internal void doEdit(object sender, EventArgs e)
        {
            // Editing is refused when the user lacks permission for opening stock.
            UIUtils.CheckError(!Form.btnEdit.IsEnabled, "没有修改库存期初的权限");
            // Warehouse and branch are taken from the parameters of the last query, not the
            // current form, so they match the rows shown.
            IHashObject QueryParams = Form.grid.Pager.QueryParams;
            string ktypeid = QueryParams.GetValue<string>("ktypeid", "");
            string branchid = QueryParams.GetValue<string>("ctypeid", "");
            IHashObject curRow = Form.grid.SelectedRowData;
            if (curRow == null) return;
            int sonnum=curRow.GetValue<int>("sonnum",0);
            // Items with child entries are group rows and cannot take opening values.
            UIUtils.CheckError(sonnum>0,"当前商品含有子集，不能修改期初值");
            string ptypeid = curRow.GetValue<string>("ptypeid", "");//商品单类型
            string pfullname = curRow.GetValue<string>("ptypeid_pfullname", "");
            UIUtils.CheckError(string.IsNullOrEmpty(ptypeid), "当前商品有问题");
            UIUtils.CheckError(string.IsNullOrEmpty(branchid),"请选择具体的机构,仓库后点击查询再修改期初值");
            UIUtils.CheckError(ktypeid == "", "请选择具体的仓库后点击查询再修改期初值");
            // The check runs for the warehouse; code 1 means the books are open, 2 and 3 mean the
            // operator may not edit that branch.
            Service.IniOver(ktypeid, delegate(int re) {
                UIUtils.CheckError(re == 1, "系统已开账，不能修改期初值！");
                UIUtils.CheckError(re == 2, "总部操作员，不能修改数据独立的加盟机构的期初！");
                UIUtils.CheckError(re == 3, "加盟操作员，不能修改其它机构的期初！");
                IniGoodsEditAction page = new IniGoodsEditAction();
                page.PageParams["ptypeid"] = ptypeid;
                page.PageParams["pfullname"] = pfullname;
                page.PageParams["ktypeid"] = ktypeid;
                page.PageParams["branchid"] = branchid;
                page.ExecuteModal();
                IniGoodsEditForm form1 = page.Form;

                // Saving happens only when the edit dialog raises Ok, using the values the dialog
                // collected.
                form1.Ok += delegate(object sender1, System.ComponentModel.CancelEventArgs e1)
                {

                    decimal price = page.Price;
                    decimal total = page.Total;
                    System.Collections.IList list = page.ReturnData;
                    decimal counts = page.Count;

                    this.Service.Save(ptypeid, ktypeid, price, total, counts, list, delegate(bool success)
                    {
                        MessageBox.Show("期初保存成功", delegate()
                        {
                            // Only the edited row is reloaded, matched by its ptypeid.
                            Form.grid.PagerModifyRowData("ptypeid", ptypeid);
                        });
                    });
                };
            });



        }


        internal void doFzGetPath(object sender, EventArgs e)
        {
            // The path lookup runs only while the grid is in its normal state.
            if (Form.grid.XWGridState != XWGridState.Normal) return;
            IHashObject curRow = Form.grid.SelectedRowData;
            IHashObject QueryParams = Form.grid.Pager.QueryParams;
            string parid = QueryParams.GetValue<string>("parid");
            string typeid = "";
            if (curRow != null)
            {
                typeid = curRow.GetValue<string>("ptypeid", "");
            }
            else
            {
                // With no row selected, the parent id from the last query is used and the full
                // name is left empty.
                typeid = parid;
            }
            string parFullName = curRow == null ? "" : curRow.GetValue<string>("ptypeid_pfullname");
            baseClient.FzGetPath(Form, "P",

                                 typeid,
                                 parFullName,
                                 "库存商品"
                                 );



        }
        /// <summary>
        /// Fulfils BaseFzPathIntf by forwarding the path request to the service.
        /// </summary>
        public void FzGetPath(string mode, string typeid, WebServiceSucceedEventHandler<string> onSuccess)
        {


            Service.FzGetPath(mode, typeid, onSuccess);
        }
        public void BaseDelete(IHashObject obj, string pagerId, WebServiceSucceedEventHandler<bool> onSuccess)
        {
        }
        public void getAtypesLimits(string parid, string type, WebServiceSucceedEventHandler<IHashObject> result)
        {
        }
        /// <summary>
        /// Required by BaseIntf; the opening-stock page stops and starts no goods.
        /// </summary>
        public void BaseStop(IHashObject obj, string pagerId, bool showStopped, WebServiceSucceedEventHandler<bool> onSuccess)
        {
        }
        public void BaseStart(IHashObject obj, string pagerId, WebServiceSucceedEventHandler<bool> onSuccess)
        {
        }
        public void BranchType(string BaseType, string typeid, WebServiceSucceedEventHandler<bool> onSuccess)
        {
        }
        internal void doDis(object sender, EventArgs e)
        {
            IHashObject curRow = Form.grid.SelectedRowData;
            if (curRow == null) return;
            string ptypeid = curRow.GetValue<string>("ptypeid", "");
            // The distribution view is opened for this item only, with period "00" and the other
            // filters left empty.
            GoodsDistributeAction page = new GoodsDistributeAction();
            page.PageParams["ifjoin"] = "";
            page.PageParams["substitute"] = "";
            page.PageParams["ptypeid"] = ptypeid;
            page.PageParams["period"] = "00";
            page.PageParams["parid"] = "";
            page.PageParams["ifself"] = "";
            page.ExecuteModal();
        }
        internal void doConfirm(object sender, EventArgs e)
        {
            // A clone is changed, so clearing btypeid stays out of the object SaveData returned.
            IHashObject para = Form.SaveData().Clone();
            para["btypeid"] = "";
            // Grid layers are cleared before reloading so the new query starts at the top level.
            Form.grid.ClearLayer();
            Form.grid.Pager.Refresh(para);
            return;

        }
        internal void doMx(object sender, EventArgs e)
        {
            IHashObject curRow = Form.grid.SelectedRowData;
            if (curRow == null) return;
            IHashObject QueryParams = Form.grid.Pager.QueryParams;
            string ptypeid = curRow.GetValue<string>("ptypeid");
            // Warehouse and branch come from the last query, and path is the text currently shown
            // in the path field.
            string ktypeid = QueryParams.GetValue<string>("ktypeid");
            string ctypeid = QueryParams.GetValue<string>("ctypeid");
            string path = Form.path.Text;
            IniGoodsDetailAction page = new IniGoodsDetailAction();
            page.PageParams["ptypeid"] = ptypeid;
            page.PageParams["ktypeid"] = ktypeid;
            page.PageParams["ctypeid"] = ctypeid;
            page.PageParams["path"] = path;
            page.ExecuteModal();




        }
        public IniGoodsAction(IniGoodsForm form)
            : base(form)
        {
        }
        public IniGoodsAction()
        {
        }
        protected override IniGoodsForm CreateForm()
        {
            return GamlReader.LoadForm<IniGoodsForm>("Ini/IniGoods.gaml");

        }
    }
}
