/*
 * Runs a paged goods list page: it loads the form layout, shows, enables or masks controls and
 * price columns according to Limit flags and system settings, and handles the toolbar, row and
 * grid events. Viewing, editing, starting, stopping and deleting are handed to baseClient, a
 * BaseUtilsClient built around this action. Through the BaseIntf members, that helper can call
 * back into this page's service proxy for delete, stop and start. Stop-buy, barcode generation,
 * batch revise, import and full delete call Service directly, then refresh the grid's pager.
 * Query, batch-revise and plus-item dialogs are opened modally through ObjectFactory, and the
 * price info page opens as an MDI page. baseClient is created in Initialize, so every handler that
 * uses it depends on Initialize having run first.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using CarpaClient.ImportOCX;
using CarpaClient.Plug;
using CarpaClient.PriceInfo;
using Carpa.Collections;
using Carpa.Net;
using Galbenia.Windows;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using CarpaServer.Base.Proxy;
using Application = Galbenia.Windows.Application;
using MessageBox = Galbenia.Windows.Common.MessageBox;
namespace CarpaClient.Base
{
	public class PtypelineAction : ReportBasePager<PtypelineForm, PtypelineServiceProxy>, BaseIntf
	{
		/// <summary>
		/// Assigned in Initialize; doView, doEdit, doCustom, doRowDbClick, doStart, doStop and
		/// doDelete dereference it without a null check.
		/// </summary>
		BaseUtilsClient baseClient;

        /// <summary>
        /// Static, so one value is shared by every instance of this action; doShowStopped
        /// recomputes it from the menu text before reading it.
        /// </summary>
        static bool showStopped = false;

        public PtypelineAction(PtypelineForm form)
            : base(form)
        {
        }

        public PtypelineAction()
        {
        }

        protected override PtypelineForm CreateForm()
        {
            return GamlReader.LoadForm<PtypelineForm>("Base/PtypeLine.gaml");
        }

		public override void Initialize ()
		{
			base.Initialize ();
			
			baseClient = new BaseUtilsClient (this);
			// Read without a default, unlike the other page parameters here.
			Form.parid.Value = PageParams.GetValue<string>("parid");
            // The default "0" means a missing ifDeleted parameter counts as not deleted, so the
            // start button stays visible.
            Form.btnStart.IsVisible = PageParams.GetValue<string>("ifDeleted","0") == "0";
            // The received-price column appears only when SysData.IfSType is false and the
            // LIMIT_CHECKRECPRICE permission is granted.
            Form.grid.FindColumn("recprice").IsVisible = !SysData.IfSType && Limit.LIMIT_CHECKRECPRICE;
            CheckLimit();
            ModifyPriceColumnCaption();
            //条码修改跳转实现
            Form.DelParams.Value = this.PageParams;
            // A page opened with stopuse set to "stopuseyes" or "stopuseno" hides the show-stopped
            // toggle; any other value, or none, leaves it as the layout defines it.
            if (PageParams.GetValue<string>("stopuse", "") == "stopuseyes" || PageParams.GetValue<string>("stopuse", "") == "stopuseno")
            {
                this.Form.btnShowStopped.IsVisible = false;
            }

            Form.btnBatchRevise.IsVisible = Limit.LIMIT_BATCH_MODIFY_PTYPE_INFO;
		    // This column is tied to the system setting only, not to a permission.
		    Form.grid.FindColumn("ptypelanvatofullname").IsVisible = SysData.useLanvatoType;
		}

        public void doBindPicture(object sender, EventArgs e)
        {
            // Sets each row's picture field to an image page URL. The host source is resolved
            // against "../", which drops the file and its folder; for example, a source ending in
            // /a/b/c.xap gives /a/, and typeid 12 then yields /a/Base/MyImage.gspx?ptypeid=12.
            foreach (IHashObject data in Form.grid.DataSource)
            {
                data["商品图片"] = new Uri(Application.Current.Host.Source, "../").ToString() + "Base/MyImage.gspx?ptypeid=" + data["typeid"].ToString();
            }
        }

        public void DoInitDetailList(object sender, ReportInitDetailListEventArgs e)
        {
            // The image field is added for every report action except Excel export, using an image
            // size of 10 by 10.
            if (e.ExecuteAction != ReportExecuteAction.ExportToExcel)
            {
                e.AddDetailField("商品图片", "商品图片", true, new ReportImageInfo(10, 10));
            }
        }

        /// <summary>
        /// 根据价格名称集设置价格字段的标题
        /// </summary>
        private void ModifyPriceColumnCaption()
        {
            // Each list entry carries a grid field name under "filedname" and a caption under
            // "setname". A null or empty list keeps the layout captions, and names with no
            // matching column are skipped.
            System.Collections.IList pricenameset = ServerContext["pricenameset"] as System.Collections.IList;
            if (pricenameset == null || pricenameset.Count == 0)
                return;
            foreach (IHashObject hashObj in pricenameset)
            {
                Column column = Form.grid.FindColumn(hashObj.GetValue<string>("filedname"));
                if (column == null)
                    continue;
                column.Caption = hashObj.GetValue<string>("setname");
            }
        }

        /// <summary>
        /// 根据许可权检查
        /// </summary>
        private void CheckLimit()
        {
            // Import is shown and enabled by the same permission.
            Form.btnImport.IsVisible = Limit.LIMIT_GOODS_BASE_EXPORTIN;
            Form.btnImport.IsEnabled = Limit.LIMIT_GOODS_BASE_EXPORTIN;
            Form.btnWjXx.IsVisible = Limit.LIMIT_PRICE_MANAGE_INFO;

            //修改
            Form.btnEdit.IsEnabled = Limit.LIMIT_GOODS_BASE_EDIT;
            // The edit permission is also stored as a form value; doEdit and doCustom read it back
            // and unbox it as a bool.
            Form.enableEdit.Value = Limit.LIMIT_GOODS_BASE_EDIT;

            //批量生成商品条码            
            Form.btnCreateBarCode.IsEnabled = Limit.LIMIT_BASE_SET_USERCODETOENTRYCODE && Limit.LIMIT_GOODS_BASE_EDIT;

            //查看
            Form.btnView.IsEnabled = AppUtilsClient.produceName == "QP" ? Limit.LIMIT_QP_PTYPE : Limit.LIMIT_GOODS_BASE;
            // The free item entry needs both the permission and the SysData.IsFreeItem setting.
            Form.FreeItem.IsEnabled = Limit.LIMIT_PTYPE_FREEITEM && SysData.IsFreeItem;

            //停用
            Form.btnStop.IsEnabled = Limit.LIMIT_GOODS_BASE_STOP;
            Form.StopBuyBtn.IsVisible = Limit.LIMIT_PTYPE_STOPBUY;
            //删除
            Form.btnDelete.IsEnabled = Limit.LIMIT_GOODS_BASE_DELETE;
            Form.btnAllDelete.IsEnabled = Limit.LIMIT_GOODS_BASE_DELETE;

            #region 价格权限控制
            // When the matching default price permission is missing, a price column gets "****" as
            // its replacement text; when it is granted, the replacement is an empty string.
            Form.grid.Columns["presaleprice1"].ReplaceText = Limit.LIMIT_DEFAULT_SALEPRICE1 ? "" : "****";
            Form.grid.Columns["presaleprice2"].ReplaceText = Limit.LIMIT_DEFAULT_SALEPRICE2 ? "" : "****";
            Form.grid.Columns["presaleprice3"].ReplaceText = Limit.LIMIT_DEFAULT_SALEPRICE3 ? "" : "****";
            Form.grid.Columns["presaleprice4"].ReplaceText = Limit.LIMIT_DEFAULT_SALEPRICE4 ? "" : "****";
            Form.grid.Columns["presaleprice5"].ReplaceText = Limit.LIMIT_DEFAULT_SALEPRICE5 ? "" : "****";
            Form.grid.Columns["presaleprice6"].ReplaceText = Limit.LIMIT_DEFAULT_SALEPRICE6 ? "" : "****";
            Form.grid.Columns["presaleprice7"].ReplaceText = Limit.LIMIT_DEFAULT_SALEPRICE7 ? "" : "****";
            Form.grid.Columns["presaleprice8"].ReplaceText = Limit.LIMIT_DEFAULT_SALEPRICE8 ? "" : "****";
            Form.grid.Columns["presaleprice9"].ReplaceText = Limit.LIMIT_DEFAULT_SALEPRICE9 ? "" : "****";
            Form.grid.Columns["presaleprice10"].ReplaceText = Limit.LIMIT_DEFAULT_SALEPRICE10 ? "" : "****";

            // Buy, top, retail and lowest price columns follow the same rule, each with its own
            // permission flag.
            Form.grid.Columns["prebuyprice1"].ReplaceText = Limit.LIMIT_DEFAULT_BUYPRICE1 ? "" : "****";
            Form.grid.Columns["prebuyprice2"].ReplaceText = Limit.LIMIT_DEFAULT_BUYPRICE2 ? "" : "****";
            Form.grid.Columns["prebuyprice3"].ReplaceText = Limit.LIMIT_DEFAULT_BUYPRICE3 ? "" : "****";
            Form.grid.Columns["prebuyprice4"].ReplaceText = Limit.LIMIT_DEFAULT_BUYPRICE4 ? "" : "****";
            Form.grid.Columns["prebuyprice5"].ReplaceText = Limit.LIMIT_DEFAULT_BUYPRICE5 ? "" : "****";
            Form.grid.Columns["topbuyprice"].ReplaceText = Limit.LIMIT_DEFAULT_TOPBUYPRICE ? "" : "****";
            Form.grid.Columns["retailprice"].ReplaceText = Limit.LIMIT_DEFAULT_RETAILPRICE ? "" : "****";
            Form.grid.Columns["topsaleprice"].ReplaceText = Limit.LIMIT_DEFAULT_TOPSALEPRICE ? "" : "****";
            Form.grid.Columns["lowsaleprice"].ReplaceText = Limit.LIMIT_DEFAULT_LOWSALEPRICE ? "" : "****";
            #endregion
            

        }

		public override bool ExportLimit ()
		{
			return Limit.LIMIT_GOODS_BASE_EXPORT;
		}
		
		public override bool PrintLimit ()
		{
			return Limit.LIMIT_GOODS_BASE_PRINT;
		}
		
		/// <summary>
		/// 查看
		/// </summary>
		public void doView(object sender, EventArgs e)
		{
			// With no row selected, nothing happens.
			IHashObject selectData = Form.grid.SelectedRowData;
			if( selectData == null )return;
			
			string typeid = selectData["typeid"].ToString();

			// Passes false as the edit flag, so the record opens through the same helper as an
			// edit but without edit rights.
			baseClient.doEdit(Form, "P", typeid, false, "", "2");
		}
		
		/// <summary>
		/// 查询条件
		/// </summary>
		public void doQueryCond(object sender, EventArgs e)
		{
			// The Ok handler is attached after ExecuteModal is called. When the dialog confirms,
			// it turns the dialog's fields into the grid's query parameters.
			PageAction action = ObjectFactory.Create<PageAction>(typeof(PtypeQueryAction));
            action.ExecuteModal();
            action.Form.Ok += (sender1, e1) =>
                                  {
									  IHashObject formData = action.Form.SaveData();
									  // The current query parameters are cloned, so any keys the
									  // dialog does not set carry over into the new query
									  // unchanged.
									  IHashObject queryData = Form.grid.Pager.QueryParams.Clone();
									  queryData["usercode"] = formData["usercode"];			//编码
									  queryData["fullname"] = formData["fullname"];			//品名
									  queryData["standard"] = formData["standard"];			//规格
									  queryData["type"] = formData["type"];					//型号
									  queryData["name"] = formData["name"];
                                      queryData["pycode"] = formData["pycode"];
								      // barcode and entrycode both take the dialog's entrycode
								      // value.
								      queryData["barcode"] = formData["entrycode"];
								      queryData["parentname"] = formData["parentname"];		//商品类别
									  queryData["area"] = formData["area"];					//产地
									  queryData["stopbuy"] = formData["stopbuy"];			//是否停止采购
									  queryData["stopuse"] = formData["stopuse"];			//是否停用
									  queryData["entrycode"] = formData["entrycode"];		//自编码
                                      // Only "stopuseall" sets ifdeleted to "1". Any other choice
                                      // hides the show-stopped toggle and keeps whatever ifdeleted
                                      // the cloned parameters already held.
                                      if ( formData.GetValue<string>("stopuse", "") == "stopuseall")
                                      {
                                          queryData["ifdeleted"] = "1";
                                      }
                                      else
                                      {
                                          Form.btnShowStopped.IsVisible = false;
                                      }                                   
									  Form.grid.Pager.Refresh(queryData);
                                  };
		}
		
		/// <summary>
		/// 修改
		/// </summary>
		public void doEdit(object sender, EventArgs e)
		{	
			IHashObject selectData = Form.grid.SelectedRowData;
			if ( selectData == null )return;
			
			string typeid = selectData["typeid"].ToString();
			// Uses the permission value that CheckLimit stored in enableEdit.
			bool LIMIT_GOODS_BASE_EDIT = (bool)Form.enableEdit.Value;
			

			baseClient.doEdit(Form, "P", typeid, LIMIT_GOODS_BASE_EDIT, "", "2");
			
		}
		public void doGetNoRows(object sender, DataGridGetRowNoEventArgs e)
		{
			// Row numbering is done entirely by GetRowNoTraveler.
			GetRowNoTraveler noTraveler = new GetRowNoTraveler();
			noTraveler.GetRowNo(sender, e);
		}

        public void doRowMouseEnter(object sender, DataGridRowMouseEnterEventArgs e)
        {
            // stopSpell is always false here. The ifhavestop key is added as "true" only when the
            // row lacks it, so an existing value is kept.
            bool stopSpell = false;
            if (!(e.RowData as IHashObject).ContainsKey("ifhavestop"))
            (e.RowData as IHashObject).Add("ifhavestop", "true");
            SetTipBaseTraveler traveler = new SetTipBaseTraveler(stopSpell);
            traveler.SetTipBase(sender, e);
        }
        public void doRending(object sender, DataGridRowRenderingEventArgs e)
        {
            // A deleted row takes the stop color even if it is also stop-buy; the stop-buy color
            // applies only to rows that are not deleted.
            if ((e.RowData as IHashObject).GetValue<int>("deleted") == 1)
                e.TextColor = BaseUtilsClient.stopColor();
            else if ((e.RowData as IHashObject).GetValue<int>("stopbuy") == 1)
                e.TextColor = BaseUtilsClient.stopbuyColor();
        }
        public void doRowDbClick(object sender, EventArgs e)
        {
            // With edit permission this goes through doEdit; otherwise it opens the row read-only,
            // the same way doView does.
            if (Limit.LIMIT_GOODS_BASE_EDIT)
                doEdit(sender, e);
            else
            {
                IHashObject selectData = Form.grid.SelectedRowData;
                if (selectData == null) return;
                string typeid = selectData["typeid"].ToString();
                baseClient.doEdit(Form, "P", typeid, false, "", "2");
            }

        }
        public void createBarcode(object sender, EventArgs e)
        {
            // CreteBar runs only after the user confirms.
            MessageBoxConfirm.ConfirmOk("该操作会将这里所有启用商品条码的商品的编号生成条码，请确认",
                CreteBar);
        }

        public void CreteBar()
        {
            // The form's data is merged with the page parameters and sent to the server. No
            // callback is passed, and the message and page refresh follow straight away.
            IHashObject saveData = Form.SaveData();
            Form.PageParams.CopyTo(saveData);
            Service.CreateBarcode(saveData);
            MessageBox.Show("启用商品条码的商品的编号已生成为条码!");
            Form.grid.Pager.RefreshPage();
        }

        public void DoStopBuyClick(object sender, EventArgs e)
        {
            IHashObject selectData = Form.grid.SelectedRowData;
            UIUtils.CheckError(selectData == null, "没有选中任何商品");
            // Rows with a nonzero sonnum (nodes) are refused.
            UIUtils.CheckError(selectData.GetValue<int>("sonnum") != 0, "节点信息不能被停止采购！");
            string msg;
            msg = "该商品停止采购后，将影响请购单、采购订单、采购入库单、采购换货单、库存商品智能补货中的对此商品的相关业务操作，是否继续？";

            // Only a switch from 0 (buying allowed) asks for confirmation, because of the warning
            // about purchase documents; reverting an already stopped item proceeds directly.
            int isStop = selectData.GetValue<int>("stopbuy");

            if (isStop == 0)
            {
                MessageBox.ConfirmOk(msg,
                  delegate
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
            // The message depends on the current state. The row's current stopbuy value is sent to
            // StopBuy, and the grid page refreshes once the success message is closed.
            string msg = isStop == 0 ? "基本信息停止采购成功！" : "基本信息取消停止采购成功！";
            Service.StopBuy(selectData.GetValue<string>("typeid"), selectData.GetValue<int>("stopbuy"), delegate()
            {
                MessageBox.Show(msg
                    , delegate()
                    {
                        Form.grid.Pager.RefreshPage();
                    });

            });
        }
		
		/// <summary>
		/// 启用
		/// </summary>
		public void doStart(object sender, EventArgs e)
		{	
			baseClient.doStart(Form);
		}
		
		/// <summary>
		/// 停用
		/// </summary>
		public void doStop(object sender, EventArgs e)
		{	
			IHashObject selectData = Form.grid.SelectedRowData;
			if( selectData == null )return;
            
			//停用的是有库存且期初值的商品的话显示给客户提示，并停止服务端继续的操作
            if (Service.IsHaveStock(selectData.GetValue<string>("typeid", "")))
            { ((Form.grid.SelectedRowData)["ishavestock"]) = "true"; }
            
			baseClient.doStop(Form);
		}
		
		/// <summary>
		/// 删除
		/// </summary>
		public void doDelete(object sender, EventArgs e)
		{		
			baseClient.doDelete(Form.grid);
		}
		
		/// <summary>
		/// 显示停用资料
		/// </summary>
        public void doShowStopped(object sender, EventArgs e)
        {
            // The toggle reads its own caption. For example, "显示停用资料" sets showStopped to true,
            // switches the caption to "不显示停用资料" and queries with ifdeleted 1; clicking again
            // reverses all three.
            showStopped = Form.GetControl<MenuItem>("btnShowStopped").Text.ToString().Equals("显示停用资料") ? true : false;
            Form.GetControl<MenuItem>("btnShowStopped").Text = showStopped ? "不显示停用资料" : "显示停用资料";
            
            bool isEdit = false;
            isEdit = Form.GetControl<Button>("btnEdit").IsEnabled;

            // The start button is only touched when edit is enabled, so without edit rights it
            // keeps its earlier visibility.
            if (isEdit)
            {
                this.Form.GetControl<Button>("btnStart").IsVisible = showStopped;
            }

            // A fresh argument set holding only ifdeleted is passed, unlike doQueryCond, which
            // clones the current query parameters.
            IHashObject args = new HashObject();
            args["ifdeleted"] = showStopped ? 1 : 0;
            Form.grid.Pager.Refresh(args);
        }
		
		/// <summary>
		/// 导入
		/// </summary>
		public void doImport(object sender, EventArgs e)
		{
            // The template is sent first, then the server cache is updated, and only after that is
            // the grid reloaded.
            ImportUtils.SendConfigData("商品模板.xml", null);
            //更新缓存
            Service.UpdateCache();
			Form.grid.Pager.Refresh();
		}
		
		/// <summary>
		/// 自定义属性
		/// </summary>
		public void doCustom(object sender, EventArgs e)
		{	
			IHashObject selectData = Form.grid.SelectedRowData;
			if( selectData == null )return;
			
			string typeid = selectData["typeid"].ToString();
			bool LIMIT_GOODS_BASE_EDIT = (bool)Form.enableEdit.Value;
			
			// Custom holds "1" only for the length of the doEdit call and is cleared right after
			// it. Unlike doEdit, an empty last argument is passed instead of "2".
			Form.Custom.Value = "1";
			baseClient.doEdit(Form, "P", typeid, LIMIT_GOODS_BASE_EDIT, "", "");
			Form.Custom.Value = string.Empty;
		}

        /// <summary>
        /// 基本属性
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void BaseClick(object sender, EventArgs e)
        {
            XWClientUtils.SelfDataEdit();
        }

        public void PlusClick(object sender, EventArgs e)
        {
            PageAction customPlusItemEdit = ObjectFactory.Create<PageAction>(typeof(CustomPlusItemEditAction));
            customPlusItemEdit.ExecuteModal();
        }

        public void doWJXX(object sender, EventArgs e)
        {
            PageAction pmPriceAction = ObjectFactory.Create<PageAction>(typeof(PmPriceInfoAction));
            // Sets up the price info page to sort by code ascending, with blank filters, the base
            // unit, and quantity bounds of -999999999 to 999999999. It opens as an MDI page rather
            // than a modal one.
            pmPriceAction.PageParams["sortfield"] = "usercode"; //默认:编码         
            pmPriceAction.PageParams["sorttype"] = "asc";
            pmPriceAction.PageParams["showzeroqty"] = 1;
            pmPriceAction.PageParams["ptypeid"] = "";
            pmPriceAction.PageParams["usercode"] = "";
            pmPriceAction.PageParams["fullname"] = "";
            pmPriceAction.PageParams["entrycode"] = "";
            pmPriceAction.PageParams["standard"] = "";
            pmPriceAction.PageParams["type"] = "";
            pmPriceAction.PageParams["area"] = "";
            pmPriceAction.PageParams["units"] = "baseunitid"; //单一单位
            pmPriceAction.PageParams["unit"] = "";
            pmPriceAction.PageParams["min"] = -999999999;
            pmPriceAction.PageParams["max"] = 999999999;
            pmPriceAction.PageParams["othercon"] = "";
            pmPriceAction.PageParams["pcategoryid"] = "";
            pmPriceAction.ExecuteMDI();
        }


        public void GetPath(string typeid, WebServiceSucceedEventHandler<string> onSuccess)
        {
            Service.GetPath(typeid, onSuccess);
            
        }
		#region BaseIntf
		/// <summary>
		/// The BaseIntf members pass the object, pager id and callback straight to the service
		/// proxy.
		/// </summary>
		public void BaseDelete(IHashObject obj, string pagerId, WebServiceSucceedEventHandler<bool> onSuccess)
		{
			Service.Delete(obj, pagerId, onSuccess);
		}
		
		public void BaseStop(IHashObject obj, string pagerId, bool showStopped, WebServiceSucceedEventHandler<bool> onSuccess)
		{
			// The showStopped argument is not passed on to Service.Stop.
			Service.Stop(obj, pagerId, onSuccess);
		}

		public void BaseStart(IHashObject obj, string pagerId, WebServiceSucceedEventHandler<bool> onSuccess)
		{
			Service.Start(obj, pagerId, onSuccess);
		}
        public void getAtypesLimits(string parid, string type, WebServiceSucceedEventHandler<IHashObject> result)
        { }
		#endregion


        public void DoSelectionChanged(object sender, EventArgs e)
        {
            IHashObject selectData = Form.grid.SelectedRowData;
            if (selectData == null)
                return;
            // The button caption follows the selected row's stopbuy value, which is read as 0 when
            // absent: 1 shows the cancel caption, and anything else shows the stop caption.
            Form.StopBuyBtn.Text = selectData.GetValue<int>("stopbuy", 0) == 1 ? "取消停止采购" : "停止采购";
        }

        /// <summary>
        /// 全报表打印前进行确认
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        internal void doFullReportBeforeExecute(object sender, EventArgs e)
        {
            // After the user confirms, the sender is cast to Button and its own Action is
            // executed.
            MessageBoxConfirm.ConfirmOk("您选择了打印所有商品，本打印最多提供打印256列，如果数据量大\n\n可能导致打印管理器无法响应，是否继续？", 
                delegate()
                {
                    (sender as Button).Action.Execute();
                });
            
        }

        /// <summary>
        /// 全部删除
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void doAllDelete(object sender, EventArgs e)
        {
            string msg = "确定删除所有商品？\n\n 注意:一旦删除无法恢复,请谨慎选择! ";

            // After the user confirms, AllDelete's callback reports the total, the deleted count
            // and the count that failed the delete conditions, then reloads the grid.
            MessageBoxConfirm.ConfirmOk(msg,delegate() { Service.AllDelete(result => { MessageBox.Show("共有商品基本信息" + result.GetValue<string>("sum") + "个，已删除" + result.GetValue<string>("deletedCount") + "个，不满足删除条件的" + result.GetValue<string>("count") + "个"); Form.grid.Pager.Refresh(); }); });
        
        }

        /// <summary>
        /// 批量修改商品资料
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void doPtypeBatchRevise(object sender, EventArgs e)
        {
            // The grid's rows are read only to check that there are any; null or empty data shows
            // a message and opens no dialog.
            System.Collections.IList ptypelines = Form.grid.SaveData(false);
            if (ptypelines == null || ptypelines.Count <= 0)
            {
                MessageBox.Show("无数据需要修改！");
                return;
            }
            PageAction action = ObjectFactory.Create<PageAction>(typeof(BatchRevisePtypeLineAction));

            action.ExecuteModal();
            // On Ok, the dialog action's returnData, stypeid and ifTextFirst are passed to
            // PtypeBatchRevise with no callback, and then the success message and refresh follow.
            action.Form.Ok += (sender1, e1) =>
            {
                IHashObject retData = (action as BatchRevisePtypeLineAction).returnData;
                string stypeId = (action as BatchRevisePtypeLineAction).stypeid;
                bool ifTextFirst = (action as BatchRevisePtypeLineAction).ifTextFirst;
                Service.PtypeBatchRevise(stypeId, ifTextFirst, retData);
                MessageBox.Show("商品批量修改成功！");
                Form.grid.Pager.Refresh();
            };
        }
	}
}
