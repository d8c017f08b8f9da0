using System;
using Carpa.Collections;
using Carpa.Net;
using CarpaClient.ImportOCX;
using CarpaClient.Plug;
using CarpaClient.PriceInfo;
using CarpaServer.Base.Proxy;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using MessageBox = Galbenia.Windows.Common.MessageBox;

namespace CarpaClient.Base
{
    /// <summary>
    /// 商品档案 (menu LIMIT_GOODS_BASE, the start guides, the data import): the goods tree and the
    /// layered goods list (PtypeListService). The layered list, its add, copy, category, edit,
    /// delete, start, stop, batch delete and tree work as BtypeListAction's, the layered list of
    /// its pair, through BaseUtilsClient with type "P"; the goods handlers (stop buy, barcodes,
    /// price info, base and plus items, rights) are those of PtypelineAction, the goods line list;
    /// the batch settings go to the service's BatchSet calls and the sort button opens
    /// PtypeSortAction.
    /// </summary>
    public class PtypeListAction : ReportBasePager<PtypeListForm, PtypeListServiceProxy>, BaseIntf
    {
        private BaseUtilsClient baseClient;

        public PtypeListAction(PtypeListForm form)
            : base(form)
        {
        }

        public PtypeListAction()
        {
        }

        protected override PtypeListForm CreateForm()
        {
            return GamlReader.LoadForm<PtypeListForm>("Base/PtypeList.gaml");
        }

        public override void Initialize()
        {
            base.Initialize();
            baseClient = new BaseUtilsClient(this, Form);
            string parid = PageParams.GetValue<string>("parid", "00000");
            Form.typePath.Text = Service.GetPath(parid);
            Form.parid.Value = parid;
            CheckLimit();
            Form.layername.Click += doNext;
            Form.tree1.Height = UIUtils.ApplicationHostSize.Height - 255;
            Form.grid.Height = UIUtils.ApplicationHostSize.Height - 255;
            // Category delete is the administrator's, as in the other base lists.
            Form.btnBatchDelete.IsVisible = UserInfo.UserID == "00001";
        }

        /// <summary>
        /// The goods rights, as PtypelineAction sets them.
        /// </summary>
        private void CheckLimit()
        {
            Form.btnEdit.IsEnabled = Limit.LIMIT_GOODS_BASE_EDIT;
            Form.enableEdit.Value = Limit.LIMIT_GOODS_BASE_EDIT;
            Form.btnStop.IsEnabled = Limit.LIMIT_GOODS_BASE_STOP;
            Form.btnDelete.IsEnabled = Limit.LIMIT_GOODS_BASE_DELETE;
            Form.btnImport.IsVisible = Limit.LIMIT_GOODS_BASE_EXPORTIN;
            Form.btnImport.IsEnabled = Limit.LIMIT_GOODS_BASE_EXPORTIN;
            Form.btnWjXx.IsVisible = Limit.LIMIT_PRICE_MANAGE_INFO;
            Form.btnCreateBarCode.IsEnabled = Limit.LIMIT_BASE_SET_USERCODETOENTRYCODE && Limit.LIMIT_GOODS_BASE_EDIT;
            Form.FreeItem.IsEnabled = Limit.LIMIT_PTYPE_FREEITEM && SysData.IsFreeItem;
            Form.StopBuyBtn.IsVisible = Limit.LIMIT_PTYPE_STOPBUY;
        }

        public override bool ExportLimit()
        {
            return Limit.LIMIT_GOODS_BASE_EXPORT;
        }

        public override bool PrintLimit()
        {
            return Limit.LIMIT_GOODS_BASE_PRINT;
        }

        #region 新增、复制、编辑、分类
        public void doAdd(object sender, EventArgs e)
        {
            baseClient.doAdd(Form, "P", 0, "");
        }

        public void doReplicate(object sender, EventArgs e)
        {
            baseClient.doReplicate(Form, "P");
        }

        public void doEdit(object sender, EventArgs e)
        {
            IHashObject result = Form.grid.SelectedRowData;
            if (result == null) return;
            baseClient.doEdit(Form, "P", result["typeid"].ToString(), (bool)Form.enableEdit.Value, "", "2");
        }

        public void doCategory(object sender, EventArgs e)
        {
            IHashObject result = Form.grid.SelectedRowData;
            if (result == null) return;
            baseClient.doAdd(Form, "P", 0, result.GetValue<string>("typeid"));
        }

        public void doCustom(object sender, EventArgs e)
        {
            IHashObject result = Form.grid.SelectedRowData;
            if (result == null) return;
            Form.Custom.Value = "1";
            baseClient.doEdit(Form, "P", result["typeid"].ToString(), (bool)Form.enableEdit.Value, "", "");
            Form.Custom.Value = string.Empty;
        }
        #endregion

        #region 查询、分类显示
        public void doQueryCond(object sender, EventArgs e)
        {
            new FilterTravelerToAnother("ptype").FilterAddParenName(Form.grid, ObjectFactory.Create<PageAction>(typeof(PtypeQueryResultAction)));
        }

        /// <summary>
        /// 显示分类: the goods as one list (PtypelineAction).
        /// </summary>
        public void doLine(object sender, EventArgs e)
        {
            new LineTwoTraveler("ptype", "parid", "typeid", "00000").ShowLine(Form.grid, ObjectFactory.Create<PageAction>(typeof(PtypelineAction)));
        }

        /// <summary>
        /// 商品排序 (PtypeSortAction)
        /// </summary>
        public void goSortPage(object sender, EventArgs e)
        {
            PageAction action = ObjectFactory.Create<PageAction>(typeof(PtypeSortAction));
            action.PageParams["parid"] = Form.parid.Value;
            action.Form.Closed += delegate(object sender1, EventArgs e1) { Form.grid.Pager.Refresh(); };
            action.ExecuteModal();
        }
        #endregion

        #region 停用、启用、删除
        public void doShowStopped(object sender, EventArgs e)
        {
            baseClient.doShowStopped(Form);
        }

        public void doStart(object sender, EventArgs e)
        {
            baseClient.doStart(Form);
            if (Form.grid.SelectedRowData != null)
            {
                Form.parid.Value = Form.grid.RowCount == 0 ? "00000" : Form.grid.FindRowData(0)["parid"].ToString();
            }
        }

        /// <summary>
        /// Goods with stock are marked for the stop, as PtypelineAction does.
        /// </summary>
        public void doStop(object sender, EventArgs e)
        {
            IHashObject selectData = Form.grid.SelectedRowData;
            if (selectData == null) return;
            if (Service.IsHaveStock(selectData.GetValue<string>("typeid", "")))
            {
                Form.grid.SelectedRowData["ishavestock"] = "true";
            }
            baseClient.doStop(Form);
            if (Form.grid.SelectedRowData != null)
            {
                Form.parid.Value = Form.grid.RowCount == 0 ? "00000" : Form.grid.FindRowData(0)["parid"].ToString();
            }
        }

        public void doDelete(object sender, EventArgs e)
        {
            baseClient.doDelete(Form.grid);
            if (Form.grid.SelectedRowData != null)
            {
                Form.parid.Value = Form.grid.RowCount == 0 ? "00000" : Form.grid.FindRowData(0)["parid"].ToString();
            }
        }

        /// <summary>
        /// 分类删除, as BtypeListAction deletes a category with all under it.
        /// </summary>
        public void doBatchDelete(object sender, EventArgs e)
        {
            IHashObject sdata = Form.grid.SelectedRowData;
            if (sdata == null) return;
            if (sdata.GetValue<int>("sonnum") == 0)
            {
                doDelete(sender, e);
                return;
            }
            string msg = "确定将 [" + sdata["fullname"].ToString() + "] 分类下的所有子节点删除？\n\n 注意:一旦删除无法恢复,请谨慎选择! ";
            MessageBoxConfirm.ConfirmOk(msg, () =>
            {
                System.Collections.IList typeids = Service.GetTypeidAll(sdata.GetValue<string>("typeid"));
                int allcount = typeids.Count;
                int cancount = 0;
                IHashObject obj = new HashObject();
                foreach (HashObject item in typeids)
                {
                    obj["typeid"] = item["typeid"].ToString();
                    cancount += Service.BatchDeleteBase(obj, cancount);
                }
                int foot = allcount - cancount;
                MessageBox.Show("该分类下共有商品基本信息" + allcount.ToString() + "个，已删除" + foot.ToString() + "个，不满足删除条件的" + cancount.ToString() + "个");
                Form.grid.Pager.Refresh();
            });
        }
        #endregion

        #region 商品
        /// <summary>
        /// 停止采购 / 取消停止采购 of the selected goods (PtypelineAction.DoStopBuyClick).
        /// </summary>
        public void DoStopBuyClick(object sender, EventArgs e)
        {
            IHashObject selectData = Form.grid.SelectedRowData;
            UIUtils.CheckError(selectData == null, "没有选中任何商品");
            UIUtils.CheckError(selectData.GetValue<int>("sonnum") != 0, "节点信息不能被停止采购！");
            int isStop = selectData.GetValue<int>("stopbuy");
            if (isStop == 0)
            {
                MessageBox.ConfirmOk("该商品停止采购后，将影响请购单、采购订单、采购入库单、采购换货单、库存商品智能补货中的对此商品的相关业务操作，是否继续？",
                    delegate { DoStopBuy(selectData, isStop); });
            }
            else
            {
                DoStopBuy(selectData, isStop);
            }
        }

        private void DoStopBuy(IHashObject selectData, int isStop)
        {
            string msg = isStop == 0 ? "基本信息停止采购成功！" : "基本信息取消停止采购成功！";
            Service.StopBuy(selectData.GetValue<string>("typeid"), selectData.GetValue<int>("stopbuy"), delegate()
            {
                MessageBox.Show(msg, delegate() { Form.grid.Pager.RefreshPage(); });
            });
        }

        public void DoSelectionChanged(object sender, EventArgs e)
        {
            IHashObject selectData = Form.grid.SelectedRowData;
            if (selectData == null) return;
            Form.StopBuyBtn.Text = selectData.GetValue<int>("stopbuy", 0) == 1 ? "取消停止采购" : "停止采购";
        }

        /// <summary>
        /// 批量生成商品条码 (PtypelineAction.createBarcode).
        /// </summary>
        public void createBarcode(object sender, EventArgs e)
        {
            MessageBoxConfirm.ConfirmOk("该操作会将这里所有启用商品条码的商品的编号生成条码，请确认", delegate
            {
                Service.CreateBarcode(delegate
                {
                    MessageBox.Show("启用商品条码的商品的编号已生成为条码!");
                    Form.grid.Pager.RefreshPage();
                });
            });
        }

        /// <summary>
        /// Sets the goods number (batch), the entry code or the serial management of the selected
        /// goods or category through the service's batch call, and reloads the page.
        /// </summary>
        private void BatchSet(Action<IHashObject, WebServiceSucceedEventHandler<IHashObject>> call)
        {
            IHashObject rowdata = Form.grid.SelectedRowData;
            if (rowdata == null) return;
            call(rowdata, delegate(IHashObject result) { Form.grid.Pager.RefreshPage(); });
        }

        public void doBatchSetGoodsNumber(object sender, EventArgs e)
        {
            BatchSet(Service.BatchSetGoodsNumber);
        }

        public void doBatchSetEntryCode(object sender, EventArgs e)
        {
            BatchSet(Service.BatchSetEntryCode);
        }

        public void doBatchSetSerial(object sender, EventArgs e)
        {
            BatchSet(Service.BatchSetSetSerial);
        }

        /// <summary>
        /// 物价信息 (PtypelineAction.doWJXX).
        /// </summary>
        public void doWJXX(object sender, EventArgs e)
        {
            PageAction pmPriceAction = ObjectFactory.Create<PageAction>(typeof(PmPriceInfoAction));
            pmPriceAction.PageParams["sortfield"] = "usercode";
            pmPriceAction.PageParams["sorttype"] = "asc";
            pmPriceAction.PageParams["showzeroqty"] = 1;
            pmPriceAction.PageParams["ptypeid"] = "";
            pmPriceAction.PageParams["usercode"] = "";
            pmPriceAction.PageParams["fullname"] = "";
            pmPriceAction.PageParams["entrycode"] = "";
            pmPriceAction.PageParams["standard"] = "";
            pmPriceAction.PageParams["type"] = "";
            pmPriceAction.PageParams["area"] = "";
            pmPriceAction.PageParams["units"] = "baseunitid";
            pmPriceAction.PageParams["unit"] = "";
            pmPriceAction.PageParams["min"] = -999999999;
            pmPriceAction.PageParams["max"] = 999999999;
            pmPriceAction.PageParams["othercon"] = "";
            pmPriceAction.PageParams["pcategoryid"] = "";
            pmPriceAction.ExecuteMDI();
        }

        /// <summary>
        /// 基本属性
        /// </summary>
        public void BaseClick(object sender, EventArgs e)
        {
            XWClientUtils.SelfDataEdit();
        }

        /// <summary>
        /// 附加属性
        /// </summary>
        public void PlusClick(object sender, EventArgs e)
        {
            ObjectFactory.Create<PageAction>(typeof(CustomPlusItemEditAction)).ExecuteModal();
        }

        public void doImport(object sender, EventArgs e)
        {
            ImportUtils.SendConfigData("商品模板.xml", null);
            Service.UpdateCache();
            Form.grid.Pager.Refresh();
        }
        #endregion

        #region 表格、树
        public void doRowMouseEnter(object sender, DataGridRowMouseEnterEventArgs e)
        {
            new SetTipBaseTraveler((bool)Form.enableEdit.Value).SetTipBase(sender, e);
        }

        public void doRending(object sender, DataGridRowRenderingEventArgs e)
        {
            IHashObject row = e.RowData as IHashObject;
            if (row == null) return;
            if (row.GetValue<int>("deleted") == 1)
                e.TextColor = BaseUtilsClient.stopColor();
            else if (row.GetValue<int>("stopbuy") == 1)
                e.TextColor = BaseUtilsClient.stopbuyColor();
        }

        public void doRowDbClick(object sender, EventArgs e)
        {
            IHashObject result = Form.grid.SelectedRowData;
            if (result == null) return;
            if (Convert.ToInt32(result["sonnum"]) > 0)
            {
                Form.parid.Value = result["typeid"];
                Form.grid.NextLayer();
            }
            else
                doEdit(sender, e);
        }

        public void doNext(object sender, EventArgs e)
        {
            IHashObject result = Form.grid.SelectedRowData;
            if (result == null) return;
            if (Convert.ToInt32(result["sonnum"]) > 0)
            {
                Form.parid.Value = result["typeid"];
            }
        }

        public void doLayerChanged(object sender, XWGridLayerChangeEventArgs e)
        {
            if (e != null) Form.typePath.Text = Service.GetPath(e.ParentId);
            else Form.typePath.Text = Service.GetPath(baseClient.parentid);
        }

        public void doRefreshGrid(object sender, EventArgs e)
        {
            baseClient.doRefreshGridByTree(this.Form, this.PageParams);
            this.doLayerChanged(null, null);
        }

        public void doFormLoaded(object sender, EventArgs e)
        {
            if (PageParams.ContainsKey("dr"))
            {
                Form.Dispatcher.BeginInvoke(() => { doImport(sender, e); });
            }
        }

        public void doFormClose(object sender, System.ComponentModel.CancelEventArgs e)
        {
            baseClient.SaveTreeIsShow("P");
        }
        #endregion

        #region BaseIntf
        public void GetPath(string typeid, WebServiceSucceedEventHandler<string> onSuccess)
        {
            Service.GetPath(typeid, onSuccess);
        }

        public void BaseDelete(IHashObject obj, string pagerId, WebServiceSucceedEventHandler<bool> onSuccess)
        {
            Service.Delete(obj, pagerId, onSuccess);
        }

        public void BaseStop(IHashObject obj, string pagerId, bool showStopped, WebServiceSucceedEventHandler<bool> onSuccess)
        {
            Service.Stop(obj, pagerId, onSuccess);
        }

        public void BaseStart(IHashObject obj, string pagerId, WebServiceSucceedEventHandler<bool> onSuccess)
        {
            Service.Start(obj, pagerId, onSuccess);
        }

        public void getAtypesLimits(string parid, string type, WebServiceSucceedEventHandler<IHashObject> result)
        {
        }
        #endregion
    }
}
