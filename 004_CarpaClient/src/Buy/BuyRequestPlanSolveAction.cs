/*
 * Drives the purchase-request plan handling report. Initialize fills the header from the page
 * parameters and shows buttons and price cells according to permissions. Each action button takes
 * the selected detail rows and checks them with CheckState. It then joins their ids into a comma
 * list and calls Service.UpDateState with a target state: 1 request, 2 received, 3 feedback, 5
 * cancelled, 6 distributed. Feedback and distribute first open a BuyRequestFeedBackAction dialog
 * to collect text or a staff id. Repair instead opens the bill page for editing. Re-query reopens
 * the input page and reloads the grid from the returned conditions.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows;
using System.ComponentModel;
using System.Windows.Controls;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using Carpa.Collections;
using CarpaClient.Utils;
using Galbenia.Windows.Common;
using CarpaClient.Plug;
using Carpa.Net;
using CarpaServer.Buy.Proxy;
using DataGrid = Galbenia.Windows.Controls.DataGrid;
using MessageBox = Galbenia.Windows.Common.MessageBox;
 
namespace CarpaClient.Buy
{
	/// <summary>
	/// BuyRequestPlanSolve业务交互逻辑类。
	/// </summary>
	public class BuyRequestPlanSolveAction : ReportBasePager<BuyRequestPlanSolveForm, BuyRequestPlanSolveServiceProxy>
	{
		/// <summary>
	    /// 窗体初始化时触发的事件
	    /// </summary>
		public override void Initialize()
		    {
			    // The base initialization runs before the form's controls are filled from
			    // PageParams.
			    base.Initialize();
			    Form.startdate.Text = PageParams["startdate"].ToString();
                Form.enddate.Text = PageParams["enddate"].ToString();
                // An empty sfullname means no single branch was chosen, so the label shows
                // "所辖分支机构" instead of a blank.
                Form.stype.Text = PageParams["sfullname"].ToString()=="" ? "所辖分支机构": PageParams["sfullname"].ToString();
                Form.stype.IsVisible = SysData.IfSType;
                Form.grid.FindColumn("stypeid").IsVisible = SysData.IfSType;
                Form.grid.Columns["stypeid"].IsVisible = SysData.IfSType;
                Form.btnrecept.IsVisible = Limit.LIMIT_BUYREQUESTBILL_RECEPT;
                Form.btnfeeback.IsVisible = Limit.LIMIT_BUYREQUESTBILL_FEEDBACK;
                Form.btnrepair.IsVisible = Limit.LIMIT_BUYREQUESTBILL_REPAIR;
                Form.btncancle.IsVisible = Limit.LIMIT_BUYREQUESTBILL_CANCEL;
                Form.btndistribute.IsVisible = Limit.LIMIT_BUYREQUESTBILL_DISCTRIBUTE;
                Form.btnreset.IsVisible = Limit.LIMIT_BUYREQUESTBILL_RESET;
                // Without the cost-price permission the sale price cells show "****" in place of
                // their values; with it, ReplaceText is left empty.
                Form.grid.Columns["saleprice"].ReplaceText = !Limit.LIMIT_CHECKCOSTPRICE ? "****" : "";
                Form.grid.Columns["saletotal"].ReplaceText = !Limit.LIMIT_CHECKCOSTPRICE ? "****" : "";
                Form.btnshowbill.IsVisible = Limit.LIMIT_BUYREQUEST_BILL_QUERY;
		    }
		
		/// <summary>
		/// 导出EXCEL
		/// </summary>
		/// <returns></returns>
		public override bool ExportLimit()
		{
		    // Excel export is allowed only for users holding the plan report permission.
		    return Limit.LIMIT_BUYREQUESTBILL_PLAN_REPORT;
		}
		
		/// <summary>
		/// 打印报表
		/// </summary>
		/// <returns></returns>
		public override bool PrintLimit()
		{
		    // Printing is gated separately from export by its own permission.
		    return Limit.LIMIT_BUYREQUESTBILL_PLAN_PRINT;
		}

        /// <summary>
        /// 鼠标移动到表格行上
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void doRowMouseEnter(object sender, DataGridRowMouseEnterEventArgs e)
        {
            // Row tooltips are built by the shared traveler from the hovered row's data.
            new SetTipDetailTraveler().Set(sender, e);
        }
        /// <summary>
        /// 查看源单
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void doShowBill(object sender, EventArgs e)
        {
            // Opens the audit bill behind the grid's selected row.
            new ShowBillTraveler(EShowBillModel.AuditBill).ShowBill(Form.grid, 0);
        }

        /// <summary>
        /// 复选框按键事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void doCheckSelect(object sender, ColumnChangeEventArgs e)
        {
            // e.Value is cast to bool, so this handler expects a checkbox column and only acts
            // when a box is ticked.
            if ((bool)e.Value)
            {
                DataGrid dg = Form.grid;
                IList test = dg.SequenceSelectedItems;
            }
        }
		
		/// <summary>
		/// 重新查询按钮实现
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		public void doGridPagerRefresh(object sender, EventArgs e)
		{
            IHashObject action = new HashObject();
            // notre = 1 makes BuyRequestPlanSolveInputAction.doConfirm finish with DoOk instead of
            // opening a second report page.
            action["notre"] = 1;
            PageAction actions = ObjectFactory.Create<PageAction>(typeof(BuyRequestPlanSolveInputAction));
            actions.PageParams = action;
            actions.ExecuteModal();
            // The Ok handler reads the conditions the user confirmed and applies them to this
            // already open report.
            actions.Form.Ok += delegate(object sender1, CancelEventArgs e1)
            {
                IHashObject ret = actions.Form.SaveData();
                Form.startdate.Text = ret["startdate"].ToString();
                Form.enddate.Text = ret["enddate"].ToString();
                // As in Initialize, an empty branch name falls back to the "所辖分支机构" label.
                if(string.IsNullOrEmpty(ret.GetValue<string>("sfullname")))
                {
                    Form.stype.Text = "所辖分支机构";
                }
                else
                {
                    Form.stype.Text = ret["sfullname"].ToString();
                }
                // Reloads the grid with the new date range and branch conditions.
                GridPagerRefresh.doGridPagerRefresh(ret, null, null, Form.grid);
            };
		}
		
		/// <summary>
		/// 状态编辑状态实现
		/// </summary>
		/// <param name="update">操作名称</param>
		/// <param name="state">将要更改的状态</param>
		/// <param name="feedback">反馈内容或分配人员</param>
		public void UpdateState(string update,int state,string feedback)
		{
		    // Each selected item is an IHashObject row whose "id" and "state" fields are read
		    // below.
		    IList listBillNumberId = Form.grid.SelectedItems;
		    // update is the action's display name and is inserted into the message, e.g. "接收" for
		    // receive.
		    UIUtils.CheckError(listBillNumberId.Count <= 0, string.Format("请选择要{0}的单据明细！", update));
            // If CheckState returns false, nothing is sent to the server.
            if (!CheckState(listBillNumberId, state)) return;
            string strIdList = "";
		    // Joins the selected row ids with commas; for ids 12, 15 and 20 the loop yields
		    // "12,15,20".
		    for (int i = 0; i < listBillNumberId.Count; i++)
		    {
		        if (strIdList == "")
		        {
                    strIdList = ((IHashObject)listBillNumberId[i])["id"].ToString();
		        }
		        else
		        {
		            strIdList = strIdList + "," + ((IHashObject)listBillNumberId[i])["id"].ToString();
		        }
		    }
		    
            // The delegate runs after the server has applied the new state to every id in the
            // list.
            Service.UpDateState(strIdList, state, feedback, delegate()
           {
               // After a successful receive (state 2), a user who may also distribute is offered
               // to distribute the same rows at once.
               if (state == 2 && Limit.LIMIT_BUYREQUESTBILL_DISCTRIBUTE)
               {
                   MessageBox.Confirm("接收成功,是否直接进行分配？", delegate(bool result)
                   {
                       // The grid is refreshed whichever answer is given, so the received state
                       // shows even if distribution is declined.
                       Form.grid.Pager.Refresh();
                       if (result)
                       {
                           //进行分配操作
                           PageAction action = ObjectFactory.Create<PageAction>(typeof(BuyRequestFeedBackAction));
                           // otype 6 opens the same dialog Dodistribute uses, where a staff member
                           // is picked in the etypeid selector.
                           action.PageParams["otype"] = 6;
                           action.ExecuteModal();
                           action.Form.Ok += delegate(object a, CancelEventArgs b)
                           {
                               string etypeid = ((XWSelectorEdit)action.Form.FindControl<XWSelectorEdit>("etypeid")).Value.ToString();
                               // Reuses the id list captured from the enclosing call, so exactly
                               // the rows just received are distributed to the chosen etypeid.
                               Service.UpDateState(strIdList, 6, etypeid, delegate()
                               {
                                   new MessageBoxDelegate().doMessageBoxRefreshGrid("分配成功！", Form.grid);
                               });
                           };
                       }
                   });
               }
               else
               {
                   // All other state changes, and a receive by a user without distribute
                   // permission, end with a message and a grid refresh.
                   new MessageBoxDelegate().doMessageBoxRefreshGrid("更改状态成功！", Form.grid);
               }
           });
		}
		
		/// <summary>
		/// 恢复按钮点击实现
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		public void DoReset(object sender, EventArgs e)
		{
		    // State 1 puts the rows back to the request state; CheckState only blocks this for
		    // distributed rows while a BuyRequestProduceBillAction page is open.
		    UpdateState("请购", 1, "");
		}
		
		/// <summary>
		/// 接收按钮点击实现
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		public void DoReceive(object sender, EventArgs e)
		{
		    // State 2 is accepted by CheckState only for rows in the request or repair state.
		    UpdateState("接收", 2, "");
		}
		
		/// <summary>
		/// 反馈按钮点击实现
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		public void DoFeeBack(object sender, EventArgs e)
		{
		    // Feedback validates the selection before the dialog opens, and UpdateState validates
		    // it again once the text is entered.
		    IList listBillNumberId = Form.grid.SelectedItems;
		    UIUtils.CheckError(listBillNumberId.Count <= 0, "请选择要反馈的单据明细！");
            if (!CheckState(listBillNumberId, 3)) return;
            PageAction action = ObjectFactory.Create<PageAction>(typeof(BuyRequestFeedBackAction));
            // otype 3 makes the shared dialog ask for feedback text instead of a staff member.
            action.PageParams["otype"] = 3;
            action.ExecuteModal();
            action.Form.Ok += delegate(object a, CancelEventArgs b)
            {
                // The text entered in the dialog's feedback box becomes the feedback argument
                // stored with state 3.
                string otype = ((EditBase)action.Form.FindControl<TextEdit>("feedback")).Text;
                UpdateState("反馈", 3, otype);
            };
		}
		
		/// <summary>
		/// 修复按钮点击实现
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		public void DoRepair(object sender, EventArgs e)
		{
		    IList listBillNumberId = Form.grid.SelectedItems;
		    
		    // Repair needs every selected row to belong to one bill and to be in the feedback
		    // state, because only one bill page is opened.
		    UIUtils.CheckError(listBillNumberId.Count <= 0, "请选择要修复的单据明细，且只能对同一张单非取消状态的明细进行多选！");
		    IHashObject billResult = new HashObject();
		    string tempcheck = "";
		    for (int i = 0; i < listBillNumberId.Count; i++)
		    {
		        billResult = (IHashObject)listBillNumberId[i];
		        // tempcheck takes the first row's billnumberid; e.g. rows of bills A, A, B pass
		        // twice and fail on B.
		        tempcheck = tempcheck == "" ? billResult["billnumberid"].ToString() : tempcheck;
                UIUtils.CheckError(!(billResult["billnumberid"].ToString() == tempcheck), "只能对同一张单的明细进行多选！");
                // Repair is checked inline here rather than through CheckState, and allows only
                // rows in the "反馈" state.
                UIUtils.CheckError(billResult["state"].ToString() !=  "反馈", "修复只能对反馈状态进行操作！");
		    }
            IHashObject hsData = new HashObject();
		    ((IHashObject)listBillNumberId[0]).CopyTo(hsData);
            // The bill id is added again under the key "BillnumberId" alongside the lower-case
            // "billnumberid" copied from the row.
            hsData.Add("BillnumberId", hsData["billnumberid"].ToString());
            // DraftReadOnly "0" opens the draft as editable.
            hsData["DraftReadOnly"] = "0";
            hsData["feeback"] = "1";//允许手工编辑标识符
            // Opens the purchase request bill page in the shell and keeps the returned form so its
            // close can be handled.
            Form billForm = PageManager.ShowPage("~/Vch/BuyRequestBill.gaml", hsData);
            //关闭原单后刷新列表
            billForm.FormParams["ifClose"] = true;
            billForm.Closed += delegate(object sender1, EventArgs e1)
            {
                // Reloads the current grid page so edits made in the bill show in the list.
                this.Form.grid.Pager.RefreshPage();
            };
		}
		
		/// <summary>
		/// 取消按钮点击实现
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		public void DoCancle(object sender, EventArgs e)
		{
		    // State 5 cancels the rows; CheckState refuses rows that are already distributed.
		    UpdateState("取消", 5, "");
		}
		
		/// <summary>
		/// 分配按钮点击实现
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
        public void Dodistribute(object sender, EventArgs e)
        {
            IList listBillNumberId = Form.grid.SelectedItems;
            UIUtils.CheckError(listBillNumberId.Count <= 0, "请选择要分配的单据明细！");
            // Distribution is checked before the dialog, so only rows in the received state can
            // reach it.
            if (!CheckState(listBillNumberId, 6)) return;
            PageAction action = ObjectFactory.Create<PageAction>(typeof(BuyRequestFeedBackAction));
            action.PageParams["otype"] = 6;
            action.ExecuteModal();
            action.Form.Ok += delegate(object a, CancelEventArgs b)
            {
                // The selected staff id is passed as the feedback argument, which UpdateState
                // forwards with state 6.
                string etypeid = ((XWSelectorEdit)action.Form.FindControl<XWSelectorEdit>("etypeid")).Value.ToString();
                UpdateState("分配", 6, etypeid);
            };
        }

		/// <summary>
		/// 检查当前选择明细的状态是否是有效状态
		/// </summary>
		/// <param name="strBillNumberIdLists">选择明细信息</param>
		/// <param name="state">将要更改的状态</param>
		/// <returns>返回是否符合状态</returns>
		private static bool CheckState(IList strBillNumberIdLists, int state)
		{
		    bool isCheck = true;
		    // The names line up with the state numbers minus one: state 1 is str[0] "请购", state 6
		    // is str[5] "分配".
		    string[] str = new string[] { "请购", "接收", "反馈", "修复", "取消", "分配" };
			// Every row is checked against the target state: receive and feedback need "请购" or
			// "修复", repair needs "反馈", cancel refuses "分配", and distribute needs "接收".
			for (int i = 0; i < strBillNumberIdLists.Count; i++)
		    {
			    IHashObject billResult = new HashObject();
			    billResult = (IHashObject)strBillNumberIdLists[i];
			    //恢复已分配的明细时，请购生单页面不能处于打开状态
			    if (state == 1 && billResult["state"].ToString()== str[5])
			    {
			        // Scans the open MDI forms; one BuyRequestProduceBillAction page is enough to
			        // block a reset of distributed rows.
			        foreach (Form frmItem in PageManager.MDIForms)
			        {
			            if (frmItem.Action is BuyRequestProduceBillAction)
			            {
			                MessageBox.Show("恢复已分配的明细请先关闭请购生单页面！");
			                return false;
			            }
			        }
			    }
			    else if (state == 2)
                    UIUtils.CheckError(billResult["state"].ToString() != str[0] && billResult["state"].ToString() != str[3], "接收只能对请购和修复的状态进行操作！");
                else if (state == 3)
                    UIUtils.CheckError(billResult["state"].ToString() != str[0] && billResult["state"].ToString() != str[3], "反馈只能对请购和修复的状态进行操作！");
                else if (state == 4)
                    UIUtils.CheckError(billResult["state"].ToString() != str[2], "修复只能对反馈状态进行操作！");
                else if (state == 5)
                    UIUtils.CheckError(billResult["state"].ToString() == str[5], "已分配的明细不能被取消！");
                else if (state == 6)
                    UIUtils.CheckError(billResult["state"].ToString() != str[1], "分配只能对接收状态进行操作！");
            }
            // The only false result comes from the open-page case; other invalid states are
            // reported through UIUtils.CheckError.
            return isCheck;
        }

        /// <summary>
        /// 构造函数
        /// </summary>
        public BuyRequestPlanSolveAction(BuyRequestPlanSolveForm form)
			: base(form)
		{
		}
		
		/// <summary>
		/// 无值构造函数
		/// </summary>
		public BuyRequestPlanSolveAction()
		{
		}
		
		/// <summary>
		/// 获取窗体对象的方法。
		/// </summary>
		/// <returns>BuyRequestPlanSolveForm</returns>
		protected override BuyRequestPlanSolveForm CreateForm()
		{
            // The form is built from the "Buy/BuyRequestPlanSolve.gaml" layout file.
            return GamlReader.LoadForm<BuyRequestPlanSolveForm>("Buy/BuyRequestPlanSolve.gaml");
		}

	}
}
