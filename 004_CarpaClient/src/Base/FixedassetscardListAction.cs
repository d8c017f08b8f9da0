/*
 * Runs a fixed-asset card list page whose form is loaded from a GAML layout, with handlers that
 * open other page actions seeded from the selected grid row. Add, replicate, edit and query all
 * open the same edit action modally and tell it the mode through a "type" parameter, then refresh
 * the grid with this page's PageParams when the child form closes. Delete gathers the ticked rows,
 * asks for confirmation, calls the service and reports the outcome per card before reloading. The
 * filter dialog writes its choices into PageParams, and later refreshes reuse them.
 */
using System;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using CarpaClient.Account;
using CarpaClient.Plug;
using CarpaServer.Base.Proxy;
using Galbenia.Windows.Common;
using Carpa.Collections;
using Carpa.Net;
using System.Windows.Browser;
using CarpaClient.ImportOCX;

namespace CarpaClient.Base
{
	public class FixedassetscardListAction : ReportBasePager<FixedassetscardListForm,FixedassetscardListServiceProxy>
	{
		public override void Initialize()
		{
			base.Initialize();
		}
        
        public override bool ExportLimit()
        {
            return Limit.LIMIT_FIXED_CARDLIST_EXPORT;
        }
        
        public override bool PrintLimit()
        {
            return Limit.LIMIT_FIXED_CARDLIST_PRINT;
        }
        
        /// <summary>增加</summary>
        public void doAdd(object sender, EventArgs e)
        {
            // Add mode starts from empty parameters apart from the type; ecl reloads the grid with
            // the current filters once the edit form closes.
            PageAction pa = ObjectFactory.Create<PageAction>(typeof(FixedassetscardEditAction));
            pa.PageParams["type"] = "add";
            pa.ExecuteModal();
            pa.Form.Closed += ecl;
        }

        /// <summary>复制新增</summary>
        public void doReplicate(object sender, EventArgs e)
        {
            IHashObject obj = Form.grid.SelectedRowData;
            if (obj == null || obj.Count == 0)
                return;
            
            PageAction pa = ObjectFactory.Create<PageAction>(typeof(FixedassetscardEditAction));
            // Every column of the selected row becomes a parameter of the edit page, and the type
            // is set afterwards so it wins over any same-named column; rows whose assetsstate is
            // "1" also get ini = 1.
            obj.CopyTo(pa.PageParams);
            pa.PageParams["type"] = "replicate";
            	//拷贝过来后的处理
	        if (obj.GetValue<string>("assetsstate")=="1")
				pa.PageParams["ini"] = 1;

            pa.ExecuteModal();
            pa.Form.Closed += delegate(object sender1, EventArgs e1) { Form.grid.Pager.Refresh(PageParams); };
        }

        /// <summary>编辑</summary>
        public void doEdit(object sender, EventArgs e)
        {
            IHashObject obj = Form.grid.SelectedRowData;
            if (obj == null || obj.Count == 0)
                return;
                
            PageAction pa = ObjectFactory.Create<PageAction>(typeof(FixedassetscardEditAction));
            // Same seeding as replicate, but in modify mode, with qty copied again explicitly from
            // the row.
            obj.CopyTo(pa.PageParams);
            pa.PageParams["type"] = "modify";
            pa.PageParams["qty"] = obj["qty"];
            pa.PageParams["qty"].ToString();
            //拷贝过来后的处理
	        if (obj.GetValue<string>("assetsstate")=="1")
				pa.PageParams["ini"] = 1;
				
            pa.ExecuteModal();
            pa.Form.Closed += delegate(object sender1, EventArgs e1) { Form.grid.Pager.Refresh(PageParams); };
        }

        /// <summary>删除</summary>
        public void doDelete(object sender, EventArgs e)
        {
	        System.Collections.IList items = Form.grid.SelectedItems;
        	// CheckError stops the handler with the message when no row is ticked.
        	UIUtils.CheckError(items == null || items.Count==0, "请勾选要删除的卡片");
        	IHashObject obj = new HashObject();
        	obj["cardids"] = "";
	        string assetsstates="";
	        foreach( IHashObject r in items )
	        {
	        	// Ids accumulate comma-terminated, so ticked cards 5 and 9 produce "5,9," for the
	        	// service.
	        	obj["cardids"]=obj["cardids"].ToString()+r.GetValue<string>("cardid")+",";
	        	if (r.GetValue<int>("assetsstate")>2)
		        	assetsstates = assetsstates + "【" + r.GetValue<string>("cardid_usercode") + "】";
	        	
	        }
        	
	        string confirmBack = "1.基本信息一旦删除则系统对此信息进行物理删除，再也无法恢复\n\n" +
								 "2.请慎重确认是否删除此基本信息\n\n" +
								 "3.删除已折旧资产的同时也会删除掉对应历史记录和折旧计划表\n\n" +
								 "[ 确定 ]即删除此信息  [ 取消 ] 即放弃删除此信息";
        	// The delete request is only sent after the user confirms the warning.
        	MessageBoxConfirm.ConfirmOk(confirmBack, delegate()
        	{
            	Service.DelCardInfo(obj, delegate(IHashObject result)
            	{
            		// Each of the four result fields adds one line when non-empty; @delusercode
            		// lists successes, so one message can mix deleted cards with failures.
            		string error = string.Empty;
            		if (result.GetValue<string>("@notexists") != "")
            			error += "编号为" + result.GetValue<string>("@notexists") + "的卡片不存在\n\n";
            		if (result.GetValue<string>("@used") != "")
            			error += "编号为" + result.GetValue<string>("@used") + "的卡片已被增加单调用\n\n";
            		if (result.GetValue<string>("@errorstate") != "")
            			error += "编号为" + result.GetValue<string>("@errorstate") + "的卡片状态不正确\n\n";
            		if (result.GetValue<string>("@delusercode") != "")
            			error += "编号为" + result.GetValue<string>("@delusercode") + "的卡片删除成功\n\n";
					// Only after the message is dismissed does the grid step back a layer and
					// reload its current page.
					MessageBox.Show(error, delegate()
					{
			        	Form.grid.PrevLayer();
						Form.grid.Pager.RefreshPage();
					});
            	});
        	});
        }

        /// <summary>导入</summary>
        public void doImport(object sender, EventArgs e)
        {
			//打开格式化文件
			ImportUtils.SendConfigData("卡片批量导入模板.xml",null);
			// The cache update callback reloads the current grid page.
			Service.UpdateCache(UpdateCache);
        }
        
        /// <summary>卡片历史查询</summary>
        public void doQuery(object sender, EventArgs e)
        {
			IHashObject obj = Form.grid.SelectedRowData;
            if (obj == null || obj.Count == 0)
                return;
                
            // Query mode opens the edit page for viewing the selected card.
            PageAction pa = ObjectFactory.Create<PageAction>(typeof(FixedassetscardEditAction));
            obj.CopyTo(pa.PageParams);
            pa.PageParams["type"] = "query";
            pa.ExecuteModal();
            pa.Form.Closed += delegate(object sender1, EventArgs e1) { Form.grid.Pager.Refresh(PageParams); };
        }
        
        /// <summary>刷新页面</summary>
        public void doRefreshPage(object sender, EventArgs e)
        {
			// The input dialog is opened in list mode to collect the filter criteria.
			PageAction ac = ObjectFactory.Create<PageAction>(typeof(FixedassetscardInputAction));
			ac.PageParams["inputtype"]="list";
			ac.PageParams["note"]="1";
			ac.ExecuteModal();
			ac.Form.Ok += delegate(object sender1, System.ComponentModel.CancelEventArgs e1)
			{
				// The dialog's values overwrite same-named entries in this page's PageParams,
				// which every later refresh here reuses.
				IHashObject obj = ac.Form.SaveData();
				obj.CopyTo(PageParams);
				PageParams["assetsstate"]="";
				// Checks flags assetsstate0 to assetsstate5; with boxes 1 and 3 ticked the filter
				// becomes "1,3,", and with none ticked it stays empty.
				for (int i=0;i<=5;i++)
				{
					PageParams["assetsstate"] = PageParams["assetsstate"].ToString() + (obj.GetValue<bool>("assetsstate"+i.ToString()) ? i.ToString()+",":"");
				}
				// isCreate takes the index of the first ticked of iscreate0 to iscreate2, or "" if
				// none is ticked.
				for (int i=0;i<3;i++)
				{
					PageParams["isCreate"] = obj.GetValue<bool>("iscreate"+i.ToString())?i.ToString():"";
					if (PageParams["isCreate"].ToString()!="")
						break;
				}
				Form.grid.Pager.Refresh(PageParams);
			};
			
        }

        /// <summary>双击打开窗口</summary>
		public void doRowDoubleClick(object sender, EventArgs e)
		{
			// Double-click behaves exactly like the query button.
			doQuery(null,null);
		}
		
        /// <summary>历史记录</summary>
		public void doShowHistory(object sender, EventArgs e)
		{
			IHashObject obj = Form.grid.SelectedRowData;
			if (obj == null || obj.Count == 0)
                return;
            // History opens as an MDI page filtered by the card's id and stypeid.
            PageAction pa = ObjectFactory.Create<PageAction>(typeof(FixedassetscardHistoryAction));
			pa.PageParams["cardids"] = obj.GetValue<string>("cardid");
			pa.PageParams["stypeid"] = obj.GetValue<string>("stypeid");
            pa.ExecuteMDI();
		}
		
		/// <summary>折旧计划</summary>
		public void doShowDepPlan(object sender, EventArgs e)
		{
			IHashObject obj = Form.grid.SelectedRowData;
			if (obj == null || obj.Count == 0)
                return;
            // The row is extended with the keys the depreciation schedule page reads: names, a
            // start and end date both set to the account-entry date, and a year range from the
            // current year to DateTime.MaxValue.Year (9999).
            obj["sfullname"] = obj.GetValue<string>("cardid_stypename");
			obj["dfullname"] = obj.GetValue<string>("cardid_dtypename");
			obj["datestart"] = obj.GetValue<DateTime>("inaccountdate").ToShortDateString();
			obj["dateend"] = obj.GetValue<DateTime>("inaccountdate").ToShortDateString();
			obj["startyear"] = DateTime.Now.Year;
			obj["endyear"] = DateTime.MaxValue.Year;
			PageAction pa = ObjectFactory.Create<PageAction>(typeof(DepreciationScheduleOfYearAction));
			obj.CopyTo(pa.PageParams);
			pa.ExecuteMDI();
		}

        /// <summary>
        /// Wraps an existing list form.
        /// </summary>
        public FixedassetscardListAction(FixedassetscardListForm form)
            : base(form)
        {
        }

        public FixedassetscardListAction()
        {
        }

        /// <summary>
        /// Builds the list form from its GAML layout file.
        /// </summary>
        protected override FixedassetscardListForm CreateForm()
        {
            return GamlReader.LoadForm<FixedassetscardListForm>("Base/FixedassetscardList.gaml");
        }

        /// <summary>
        /// Shared Closed handler that reloads the grid with the current filter parameters.
        /// </summary>
        private void ecl(object sender1, EventArgs e1)
        {
            Form.grid.Pager.Refresh(PageParams);
        }

        private void UpdateCache()
        {
            Form.grid.Pager.RefreshPage();
        }		
	}
}
