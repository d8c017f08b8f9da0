/*
 * A paged product-list page: it copies caller page parameters into the form's filter fields,
 * applies permission flags to buttons and to price-column masking, and renames price columns from
 * server settings. Row handlers read the selected row's "typeid" and hand it to a BaseUtilsClient
 * built with this page, or call the service proxy directly; most of them end by refreshing the
 * grid pager. The BaseIntf members below forward to the same proxy. The static showStopped flag is
 * shared by every instance of this page and is overwritten on each toggle.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Carpa.Net;
using CarpaClient.Plug;
using Galbenia.Windows.Controls;
using Carpa.Collections;
using CarpaServer.Base.Proxy;
using Galbenia.Windows.Common;
using Galbenia.Windows;
using System.Collections;




using Galbenia.Windows.Gaml;
using CarpaClient.Sale;
using CarpaClient.Utils;

namespace CarpaClient.Base
{
    /// <summary>
    /// 商品基本信息页面
    /// </summary>
    public class PtypeQueryResultAction : ReportBasePager<PtypeQueryResultForm, PtypeQueryResultServiceProxy>, BaseIntf
    {
        /// <summary>
        /// Assigned only in Initialize, so handlers that use it (view, edit, stop, start, delete,
        /// custom) depend on Initialize having run first.
        /// </summary>
        BaseUtilsClient baseClient;

        public override void Initialize()
        {
            base.Initialize();
            // Created after base.Initialize and given this page, which implements BaseIntf.
            baseClient = new BaseUtilsClient(this);
            Form.parid.Value = PageParams.GetValue<string>("parid");
            CheckLimit();
            Form.usercode.Value = PageParams.GetValue<string>("usercode");
            Form.fullname.Value = PageParams.GetValue<string>("fullname");
            // Only Barcode has a default; the other parameters are read without one.
            Form.Barcode.Value = PageParams.GetValue<string>("Barcode", "");
            // FreeItem is enabled only when both the user permission and the system setting are
            // true.
            Form.FreeItem.IsEnabled = Limit.LIMIT_PTYPE_FREEITEM && SysData.IsFreeItem;

            // 是否显示折让列
            Form.grid.FindColumn("recprice").IsVisible = !SysData.IfSType && Limit.LIMIT_CHECKRECPRICE; 

            // Runs after CheckLimit, so the masking set there stays on the same columns while
            // their captions change.
            ModifyPriceColumnCaption();

            // The whole parameter set is kept on the form; doQueryCond passes it to the filter
            // traveler.
            Form.DelParams.Value = PageParams;
            // "stopuseyes" and "stopuseno" hide the show-stopped toggle; "stopuseall" or a missing
            // value keep it.
            if (PageParams.GetValue<string>("stopuse", "") == "stopuseyes" || PageParams.GetValue<string>("stopuse", "") == "stopuseno")
            {
                Form.btnShowStopped.IsVisible = false;
            }
            // The start button appears for "stopuseyes" and "stopuseall", the values under which
            // stopped records can be listed.
            if ((PageParams.GetValue<string>("stopuse", "") == "stopuseyes") || (PageParams.GetValue<string>("stopuse", "") == "stopuseall"))
            {
                Form.btnStart.IsVisible = true;
            }

            // 批量修改
            Form.btnBatchRevise.IsVisible = Limit.LIMIT_BATCH_MODIFY_PTYPE_INFO;

            //品牌类型 显示隐藏
            //判断是否启用品牌商品监控，如果未启用则隐藏品牌商品
            Form.grid.FindColumn("ptypelanvatofullname").IsVisible =SysData.useLanvatoType;
        }
        /// <summary>
        /// 修改价格资料列标题显示
        /// </summary>
        private void ModifyPriceColumnCaption()
        {
            // Captions stay unchanged when the setting is missing, is not an IList, or is empty.
            IList nameset = ServerContext["pricenameset"] as IList;
            if ((null == nameset) || (nameset.Count == 0)) return;

            Column column;
            foreach (IHashObject item in nameset)
            {
                // Each setting maps a "filedname" to a grid column; unknown names are skipped and
                // matches take "setname" as their caption.
                column = Form.grid.FindColumn(item.GetValue<string>("filedname"));
                if (null == column)
                    continue;
                column.Caption = item.GetValue<string>("setname");
            }
        }
        /// <summary>
        /// 检测限制，普通商品是具有权限，可以导入./还是导出./还是对表格数据批量修改
        /// </summary>
        private void CheckLimit()
        {
            //普通商品可以显示导入/导出功能按钮！
            this.Form.btnImport.IsVisible = Limit.LIMIT_GOODS_BASE_EXPORTIN; 
            // One permission both shows and enables import.
            this.Form.btnImport.IsEnabled = Limit.LIMIT_GOODS_BASE_EXPORTIN; 

            this.Form.btnWjXx.IsVisible = Limit.LIMIT_PRICE_MANAGE_INFO;
            Form.btnEdit.IsEnabled = Limit.LIMIT_GOODS_BASE_EDIT; //编辑按钮具体条目权限设置
            // Stored on the form so doCustom can read it later and cast it to bool.
            Form.enableEdit.Value = Limit.LIMIT_GOODS_BASE_EDIT;//编辑按钮具体条目权限设置
            Form.btnView.IsEnabled = Limit.LIMIT_GOODS_BASE;//基本信息按钮具体条目权限设置
            // Code-to-barcode needs both its own permission and the edit permission.
            Form.btnTrans.IsEnabled = (Limit.LIMIT_BASE_SET_USERCODETOENTRYCODE && Limit.LIMIT_GOODS_BASE_EDIT); //编码生成条码按钮具体条目权限设置
            Form.btnStop.IsEnabled = Limit.LIMIT_GOODS_BASE_STOP; //停用/启用商品按钮具体条目权限设置
            this.Form.StopBuyBtn.IsVisible = Limit.LIMIT_PTYPE_STOPBUY;    //停止采购设置权限
            Form.btnDelete.IsEnabled = Limit.LIMIT_GOODS_BASE_DELETE; //删除商品按钮具体条目权限设置
            Form.btnAllDelete.IsEnabled = Limit.LIMIT_GOODS_BASE_DELETE; //全删按钮具体条目权限设置

            //价格密文控制
            this.Form.grid.Columns["presaleprice1"].ReplaceText = Limit.LIMIT_DEFAULT_SALEPRICE1?"":"****";
            // Each price column shows "****" when its permission is false and its real value
            // otherwise; for example, without LIMIT_DEFAULT_SALEPRICE2, every cell of
            // presaleprice2 reads "****".
            this.Form.grid.Columns["presaleprice2"].ReplaceText = Limit.LIMIT_DEFAULT_SALEPRICE2 ? "" : "****";
            this.Form.grid.Columns["presaleprice3"].ReplaceText = Limit.LIMIT_DEFAULT_SALEPRICE3 ? "" : "****";
            this.Form.grid.Columns["presaleprice4"].ReplaceText = Limit.LIMIT_DEFAULT_SALEPRICE4 ? "" : "****";
            this.Form.grid.Columns["presaleprice5"].ReplaceText = Limit.LIMIT_DEFAULT_SALEPRICE5 ? "" : "****";
            this.Form.grid.Columns["presaleprice6"].ReplaceText = Limit.LIMIT_DEFAULT_SALEPRICE6 ? "" : "****";
            this.Form.grid.Columns["presaleprice7"].ReplaceText = Limit.LIMIT_DEFAULT_SALEPRICE7 ? "" : "****";
            this.Form.grid.Columns["presaleprice8"].ReplaceText = Limit.LIMIT_DEFAULT_SALEPRICE8 ? "" : "****";
            this.Form.grid.Columns["presaleprice9"].ReplaceText = Limit.LIMIT_DEFAULT_SALEPRICE9 ? "" : "****";
            this.Form.grid.Columns["presaleprice10"].ReplaceText = Limit.LIMIT_DEFAULT_SALEPRICE10 ? "" : "****";
            this.Form.grid.Columns["prebuyprice1"].ReplaceText = Limit.LIMIT_DEFAULT_BUYPRICE1 ? "" : "****";
            this.Form.grid.Columns["prebuyprice2"].ReplaceText = Limit.LIMIT_DEFAULT_BUYPRICE2 ? "" : "****";
            this.Form.grid.Columns["prebuyprice3"].ReplaceText = Limit.LIMIT_DEFAULT_BUYPRICE3 ? "" : "****";
            this.Form.grid.Columns["prebuyprice4"].ReplaceText = Limit.LIMIT_DEFAULT_BUYPRICE4 ? "" : "****";
            this.Form.grid.Columns["prebuyprice5"].ReplaceText = Limit.LIMIT_DEFAULT_BUYPRICE5 ? "" : "****";
            this.Form.grid.Columns["topbuyprice"].ReplaceText = Limit.LIMIT_DEFAULT_TOPBUYPRICE? "": "****";
            this.Form.grid.Columns["retailprice"].ReplaceText = Limit.LIMIT_DEFAULT_RETAILPRICE? "": "****";
            this.Form.grid.Columns["topsaleprice"].ReplaceText = Limit.LIMIT_DEFAULT_TOPSALEPRICE? "": "****";
            this.Form.grid.Columns["lowsaleprice"].ReplaceText = Limit.LIMIT_DEFAULT_LOWSALEPRICE? "": "****";
        }

        public override bool ExportLimit()
        {
            return Limit.LIMIT_GOODS_BASE_EXPORT; //导出excel文件按钮具体条目权限设置
        }
        public override bool PrintLimit()
        {
            return Limit.LIMIT_GOODS_BASE_PRINT; //打印按钮具体条目权限设置
        }


        public void doView(object sender, EventArgs e)
        {
            // Does nothing without a selection; opens the editor with the edit flag false, so it
            // shows the record read-only.
            IHashObject info = Form.grid.SelectedRowData as IHashObject;
            if (info == null)
            {
                return;
            }
            var typeId = info["typeid"].ToString();
            PageAction action = ObjectFactory.Create<PageAction>(typeof(PtypeEditAction));
            baseClient.doEdit(Form, "P", typeId, false,"","");//doView

        }

        /// <summary>
        /// Static, so a toggle on one instance of the page is seen by every other instance.
        /// </summary>
        private static bool showStopped = false; // splitpager 显示停用资料

        public void doQueryCond(object sender, EventArgs e)
        {
            // Builds a "ptype" filter over the grid, using the caller parameters stored in
            // DelParams.
            FilterTraveler ft = new FilterTraveler("ptype");
            ft.Filter(Form.grid, Form.DelParams);
        }
        public void doEdit(object sender, EventArgs e)
        {
            IHashObject info = Form.grid.SelectedRowData as IHashObject;
            if (info == null)
            {
                return;
            }
            var typeId = info["typeid"].ToString();
            PageAction action = ObjectFactory.Create<PageAction>(typeof(PtypeEditAction));
            // Unlike doView, passes true as the edit flag and "2" as the last argument.
            baseClient.doEdit(Form, "P", typeId, true, "", "2");//doedit

        }

        public void doGetNoRows(object sender, DataGridGetRowNoEventArgs e)
        {
            new GetRowNoTraveler().GetRowNo(sender, e);
        }



        public void doRowMouseEnter(object sender, DataGridRowMouseEnterEventArgs e)
        {
            bool loadNode = false;//processbar
            new SetTipBaseTraveler(loadNode).SetTipBase(sender, e);
        }
        public void doRending(object sender, DataGridRowRenderingEventArgs e)
        {
            // A stopped row (deleted == 1) takes the stop color even when it is also stop-buy;
            // rows with neither flag keep the default color.
            if ((e.RowData as IHashObject).GetValue<int>("deleted") == 1)
            {
                e.TextColor = BaseUtilsClient.stopColor();
            }
            else if ((e.RowData as IHashObject).GetValue<int>("stopbuy") == 1)
            {
                e.TextColor = BaseUtilsClient.stopbuyColor();
            }
        }


        public void doRowDbClick(object sender, EventArgs e)
        {
            // A double-click opens the read-only view, not the editor.
            doView(sender, e);
        }

        public void diTrans(object sender, EventArgs e)
        {
            var info = Form.grid.SelectedRowData as IHashObject;
            UIUtils.CheckError(info == null,"没有可以生成条码的商品！");
            // Stopped products are refused before the confirmation prompt appears; doTrans runs
            // only after the user confirms.
            UIUtils.CheckError(info.GetValue<bool>("deleted",false), "停用的商品不能生成条码");
            string hintInfo = "1.请确认将所查启用条码的商品的编号生成条码\n\n2.[ 确定 ]即启用条码的商品编号生成条码  [ 取消 ] 即不做任何修改";
            MessageBoxConfirm.ConfirmOk(hintInfo, () =>
            {
                doTrans();
            });
        }

        /// <summary>
        /// Sends the page's filter values (usercode, fullname, Barcode), not the selected row, so
        /// the server acts on the filtered set.
        /// </summary>
        public void doTrans()
        {
            IHashObject args = new HashObject();
            args["usercode"] = Form.usercode.Value;
            args["fullname"] = Form.fullname.Value;
            args["Barcode"] = Form.Barcode.Value;
            Service.AlldiTrans(args, (bool success) =>
            {
                if (success)
                    new ShowAlertMessage(0, "0", "商品编号生成条码成功！").doShowMessageRefreshPage(0,Form.grid);
                else
                    MessageBox.Show("商品编号生成条码失败！");
            });
        }

        public void DoStopBuyClick(object sender, EventArgs e)
        {
            var selectData = Form.grid.SelectedRowData as IHashObject;
            UIUtils.CheckError(selectData == null,"没有选中任何商品");
            // Rows with sonnum other than 0 are category nodes and cannot be stop-buy.
            UIUtils.CheckError(selectData.GetValue<int>("sonnum") != 0,"节点信息不能被停止采购！");
            string hintInfo = "该商品停止采购后，将影响请购单、采购订单、采购入库单、采购换货单、库存商品智能补货中的对此商品的相关业务操作，是否继续？";
            // Only stopping (stopbuy 0) asks for confirmation; lifting an existing stop runs at
            // once.
            int isStop = selectData.GetValue<int>("stopbuy");
            if (isStop == 0)
            {
                MessageBox.ConfirmOk(hintInfo, () =>
                {
                    DoStopBy(selectData, isStop);
                });
            }
            else
            {
                DoStopBy(selectData, isStop);
            }
        }
        public void DoStopBy(IHashObject selectData, int isStop)
        {
            string msg = isStop == 0 ? "基本信息停止采购成功！" : "基本信息取消停止采购成功！";
            // The row's current stopbuy value is sent, for example 0 to request a stop; the pager
            // refreshes only after the user closes the message.
            Service.StopBuy(selectData.GetValue<string>("typeid"), selectData.GetValue<int>("stopbuy"), () =>
            {
                MessageBox.Show(msg, () => { Form.grid.Pager.RefreshPage(); });
            });
        }

        public void doStart(object sender, EventArgs e)
        {
            baseClient.doStart(Form);
        }
        public void doStop(object sender, EventArgs e)
        {
            if (Form.grid.SelectedRowData == null)
                return;

            //禁用商品时，判断商品是否有库存
            if (Service.IsHaveStock(Form.grid.SelectedRowData["typeid"].ToString()))
            {
                Form.grid.SelectedRowData["ishavestock"] = ("true");
            }
            baseClient.doStop(Form);
        }
        public void doDelete(object sender, EventArgs e)
        {

            baseClient.doDelete(Form.grid);
        }

        public void doShowStopped(object sender, EventArgs e)
        {
            // The menu text holds the state: if it reads "显示停用资料", showStopped becomes true and
            // the text switches to "不显示停用资料", and the next click reverses both.
            showStopped = Form.GetControl<MenuItem>("btnShowStopped").Text.ToString().Equals("显示停用资料") ? true : false;
            Form.GetControl<MenuItem>("btnShowStopped").Text = (!showStopped) ? "显示停用资料" : "不显示停用资料";
            bool isEnabled = false;
            isEnabled = Form.GetControl<Button>("btnEdit").IsEnabled;
            // Start-button visibility follows the toggle only when editing is enabled.
            if (isEnabled)
            {
                Form.GetControl<Button>("btnStart").IsVisible = showStopped;
            }
            IHashObject arg = new HashObject();
            // The pager reloads with ifDeleted set to 1 to include stopped records, or 0 to
            // exclude them.
            arg["ifDeleted"] = showStopped ? 1 : 0;
            Form.grid.Pager.Refresh(arg);
        }

        public void doImport(object sender, EventArgs e)
        {
            // The import uses the product template, then the server cache is updated, and only
            // then does the grid reload, so the new rows show up.
            CarpaClient.ImportOCX.ImportUtils.SendConfigData("商品模板.xml", null);
            Service.UpdateCache();
            Form.grid.Pager.Refresh();
        }
        public void doCustom(object sender, EventArgs e)
        {
            IHashObject info = Form.grid.SelectedRowData as IHashObject;
            if (info == null)
            {
                return;
            }
            var typeId = info["typeid"].ToString();
            // Custom is set to "1" only for the duration of the doEdit call and is cleared right
            // after it.
            bool enableEdit = (bool)Form.enableEdit.Value;
            Form.Custom.Value = "1";
            baseClient.doEdit(Form, "P", typeId, enableEdit, "", "");
            Form.Custom.Value = string.Empty;
        }
        public void BaseClick(object sender, EventArgs e)
        {
            XWClientUtils.SelfDataEdit();
        }

        public void PlusClick(object sender, EventArgs e)
        {
            PageAction action = ObjectFactory.Create<PageAction>(typeof(CustomPlusItemEditAction));
            action.ExecuteModal();
        }
        public void doWJXX(object sender, EventArgs e)
        {
            // Opens the price-info page with empty filters, quantity bounds of plus and minus
            // 999999999, and sorting by usercode ascending.
            PageAction action = ObjectFactory.Create<PageAction>(typeof(CarpaClient.PriceInfo.PmPriceInfoAction));
            action.PageParams["sortfield"] = "usercode";
            action.PageParams["sorttype"] = "asc";
            action.PageParams["showzeroqty"] = 1;
            action.PageParams["units"] = "";
            action.PageParams["pcategoryid"] = "";
            action.PageParams["ptypeid"] = "";
            action.PageParams["usercode"] = "";
            action.PageParams["fullname"] = "";
            action.PageParams["entrycode"] = "";
            action.PageParams["standard"] = "";
            action.PageParams["type"] = "";
            action.PageParams["area"] = "";
            action.PageParams["unit"] = "";
            action.PageParams["min"] = -999999999;
            action.PageParams["max"] = 999999999;
            action.PageParams["othercon"] = "";
            // This second assignment replaces the earlier empty "units", so the page receives
            // "baseunitid".
            action.PageParams["units"] = "baseunitid";
            action.ExecuteMDI();
        }
        //根据商品编号获取商品路径
        public void GetPath(string typeid, WebServiceSucceedEventHandler<string> onSuccess)
        {
            // Forwards to the service; the result arrives through onSuccess.
            Service.GetPath(typeid, onSuccess);
        }

        public void BaseDelete(Carpa.Collections.IHashObject obj, string pagerId, Carpa.Net.WebServiceSucceedEventHandler<bool> onSuccess)
        {
            // BaseDelete, BaseStop and BaseStart each pass the record and pager id straight to the
            // matching service call.
            Service.Delete(obj, pagerId, onSuccess);
        }

        public void BaseStop(Carpa.Collections.IHashObject obj, string pagerId, bool showStopped, WebServiceSucceedEventHandler<bool> onSuccess)
        {
            Service.Stop(obj, pagerId, onSuccess);
        }

        public void BaseStart(Carpa.Collections.IHashObject obj, string pagerId, WebServiceSucceedEventHandler<bool> onSuccess)
        {
            Service.Start(obj, pagerId, onSuccess);
        }

        public void getAtypesLimits(string parid, string type, WebServiceSucceedEventHandler<IHashObject> result)
        {
        }

        public void DoSelectionChanged(object sender, EventArgs e)
        {

            var data = Form.grid.SelectedRowData as IHashObject;
            if (data == null)
                return;
            // The button label follows the selected row; a missing stopbuy counts as 0 and gives
            // "停止采购".
            this.Form.StopBuyBtn.Text = (data.GetValue<int>("stopbuy", 0) == 1) ? "取消停止采购" : "停止采购";
        }
        public void doAllDelete(object sender, EventArgs e)
        {
            string hintInfo = "确定删除所有商品？\n\n 注意:一旦删除无法恢复,请谨慎选择! ";
            MessageBoxConfirm.ConfirmOk(hintInfo, () => {

                // The result reports the total, the number deleted, and the number that failed the
                // delete rules; the grid reloads afterwards.
                Service.AllDelete((result) =>
                {
                    MessageBox.Show("共有商品基本信息" + result.GetValue<string>("sum") + "个，已删除" + result.GetValue<string>("deletedCount") + "个，不满足删除条件的" + result.GetValue<string>("count") + "个");
                    Form.grid.Pager.Refresh();
                });
            });
        }

        #region PtypeBatchRevise 商品资料批量修改
        public void doPtypeBatchRevise(object sender, EventArgs e)
        {
            // SaveData(false) gathers the grid rows; with none, the dialog is not opened.
            var saveData = Form.grid.SaveData(false);
            if (saveData == null || saveData.Count <= 0)
                MessageBox.Show("无数据需要修改！");
            else
            {
                var action = ObjectFactory.Create<Galbenia.Windows.Controls.PageAction>(typeof(CarpaClient.Base.BatchRevisePtypeLineAction));
                action.ExecuteModal();
                // The Ok handler reads the dialog's returnData, stypeid and ifTextFirst, sends
                // them to the batch service, and then reloads the grid.
                action.Form.Ok += (sender1, e1) =>
                {
                    IHashObject returnData = (action as BatchRevisePtypeLineAction).returnData;
                    string stypeid = (action as BatchRevisePtypeLineAction).stypeid;
                    bool ifTextFirst = (action as BatchRevisePtypeLineAction).ifTextFirst;//表头，表体优先导入
                    Service.PtypeBatchRevise(stypeid,ifTextFirst,returnData);
                    MessageBox.Show("商品批量修改成功！");
                    Form.grid.Pager.Refresh();
                    
                };
            }
        } 
        #endregion PtypeBatchRevise 商品资料批量修改

        public PtypeQueryResultAction(PtypeQueryResultForm form) : base(form) { }
        public PtypeQueryResultAction() { }
        protected override PtypeQueryResultForm CreateForm()
        {
            // The layout comes from the gaml file rather than from code.
            return Galbenia.Windows.Gaml.GamlReader.LoadForm<PtypeQueryResultForm>("Base/PtypeQueryResult.gaml");
        }
    }

}
