/*
 * Drives a paged repair-request query grid whose rows are reported items, and launches follow-up
 * actions on the selected rows. It can reassign the repair person, start an on-site repair, record
 * a return visit, open an item's repair history, or re-query with new dates. Each handler reads
 * Form.grid.SelectedItems and enforces a selection-size and state rule through UIUtils.CheckError.
 * It then packs the row values into an IHashObject for the next action. Initialize must run first,
 * since it sets column visibility and cost-price masking from SysData and Limit.
 */
using System;
using System.Collections;
using Galbenia.Windows.Gaml;
using Carpa.Collections;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using CarpaClient.Plug;
using CarpaClient.Report;
using CarpaServer.Common.Proxy;
using CarpaServer.Report.Proxy;
using CarpaClient.Print;
using CarpaServer.Repair.Proxy;

namespace CarpaClient.Repair
{
    public class WxBxQueryBaseAction : ReportBasePager<WxBxQueryBaseForm, WxBxQueryBaseServiceProxy>
    {
        public WxBxQueryBaseAction(WxBxQueryBaseForm form) : base(form)
        {
        }

        public WxBxQueryBaseAction()
        {
        }

        protected override WxBxQueryBaseForm CreateForm()
        {
            return GamlReader.LoadForm<WxBxQueryBaseForm>("Repair/WxBxQueryBase.gaml");
        }

        /// <summary>
        /// Calls the base setup first so the grid exists, then applies the per-user column
        /// settings.
        /// </summary>
        public override void Initialize()
        {
            base.Initialize();

            Form.grid.FindColumn("stypeid").IsVisible = SysData.IfSType;
            Form.grid.Columns["stypeid"].IsVisible = SysData.IfSType;
            // Without the cost-price viewing permission the wxmaori column shows "****" instead of
            // its value.
            Form.grid.Columns["wxmaori"].ReplaceText = Limit.LIMIT_CHECKCOSTPRICE ? "" : "****";//进销存参数：查看商品进价价格
        }

        public override bool ExportLimit()
        {
            return Limit.LIMIT_WX_BX_QUERY_EXPORT;
        }

        public override bool PrintLimit()//打印权限
        {
            return Limit.LIMIT_WX_BX_QUERY_PRINT;
        }

        /// <summary>
        /// Shows a hover tip telling the user to click a row to select a reported item.
        /// </summary>
        public void RowMouseEnter(object sender, DataGridRowMouseEnterEventArgs e)
        {
            new SetTipCustomerTraveler("鼠标单击选中报修商品").SetTipCustomer(sender, e);
        }
        #region 修改维修商
        /// <summary>
        /// Collects the selected rows for reassignment; an empty selection only shows a message,
        /// and more than 150 rows is rejected.
        /// </summary>
        public void doPerson(object sender, EventArgs e)
        {
            IList list = Form.grid.SelectedItems;
            if (list.Count <= 0)
            {
                MessageBox.Show("没有选中商品 ！");
            }
            else
            {
                string billids = "";
                string ids = "";
                int flag = 0;
                UIUtils.CheckError(list.Count > 150, "报修商品不能超过150行");
                for (int i = 0; i < list.Count; i++)
                {
                    IHashObject hash = (HashObject)list[i];
                    // Only state 0 (awaiting on-site repair) may be reassigned; any other row
                    // triggers CheckError.
                    if (Convert.ToInt32(hash["state"]) != 0)
                    {
                        UIUtils.CheckError(true, "只有当前状态为【待上门维修】的接件商品才能修改维修人！");
                    }

                    // Builds two parallel comma lists in selection order, so ids 5 and 7 on bill
                    // 12 give idstr "5,7" and billnumberid "12,12".
                    if (ids == "")
                    {
                        ids = hash["id"].ToString();
                        billids = hash["billnumberid"].ToString();
                    }
                    else
                    {
                        ids = ids + "," + hash["id"].ToString();
                        billids = billids + "," + hash["billnumberid"].ToString();
                    }

                    // flag becomes 1 as soon as one row already has a repair person (non-empty
                    // efullname1).
                    if (flag == 0 && hash["efullname1"].ToString() != "")
                    {
                        flag = 1;
                    }
                }

                IHashObject hashNew = new HashObject();
                hashNew["billnumberid"] = billids;
                hashNew["idstr"] = ids;
                hashNew["flag"] = "bx";
                if (flag == 1)
                {
                    // When some rows are already assigned, the user must confirm before the same
                    // request is sent; otherwise it goes straight through.
                    MessageBoxConfirm.ConfirmOk("您勾选的报修商品中有些已经指派了维修人，是否对这些重新指定维修人？", () => { MOdifyPerson(hashNew); });
                }
                else
                {
                    MOdifyPerson(hashNew);
                }
            }
        }
        /// <summary>
        /// Opens the WxPersonAction page modally with the packed ids, then passes the grid and that
        /// action to doOkRefreshPage so the list can reload after the dialog.
        /// </summary>
        private void MOdifyPerson(IHashObject hashNew)
        {
            PageAction modi = CarpaClient.Plug.ObjectFactory.Create<PageAction>(typeof(WxPersonAction));
            ActionFormEvent modifyForm = new ActionFormEvent();
            modifyForm.doExecuteModal(modi,hashNew, Form);            
            modifyForm.doOkRefreshPage(Form.grid, modi);
        }
        #endregion

        /// <summary>
        /// Starts an on-site repair for exactly one selected row, which must be in state 0.
        /// </summary>
        public void doGoto(object sender, EventArgs e)
        {
           
            IList list = Form.grid.SelectedItems;
            if (list.Count <= 0)
            {
                MessageBox.Show("没有选中商品 ！");
            }
            else
            {
                UIUtils.CheckError(list.Count > 1, "一次只能对一个商品进行上门维修，请重试！");
                string billids = "";
                string ids = "";
                for (int i = 0; i < list.Count; i++)
                {
                    IHashObject hash = (HashObject)list[i];
                   
                    if (Convert.ToInt32(hash["state"]) != 0)
                    {
                        UIUtils.CheckError(true, "上门维修只能处理当前状态为【待上门维修】的报修商品！");
                    }
                    // The single-row check means this loop runs once, so ids and billids hold that
                    // row's values alone.
                    ids = hash["id"].ToString();
                    billids = hash["billnumberid"].ToString();
                }
                PageAction RepairGoToBillAction = CarpaClient.Plug.ObjectFactory.Create<PageAction>(typeof(CarpaClient.Vch.RepairGoToBillAction));
                // Sends the row id to the service; the returned list becomes the selected data of
                // a new RepairGoToBillAction opened as an MDI window.
                Service.PtypeOpertate(ids, delegate(IList Result)
                {
                    CarpaClient.Vch.RepairGoToBillAction action = CarpaClient.Plug.ObjectFactory.Create<CarpaClient.Vch.RepairGoToBillAction>(typeof(CarpaClient.Vch.RepairGoToBillAction));
                    action._selectedData = Result;
                    action.ExecuteMDI();
                });
            }
            
        }

        /// <summary>
        /// Reads stypeid and sfullname from the first selected row into a new hash.
        /// </summary>
        private IHashObject AddstypeData()
        {
            IHashObject data = new HashObject();
            IList list = Form.grid.SelectedItems;
            data["stypeid"] = (list[0] as HashObject)["stypeid"];
            data["sfullname"] = (list[0] as HashObject)["sfullname"];
            return data;
        }

        #region 回访
        /// <summary>
        /// Records a return visit; every selected row must belong to the same bill as the first
        /// row.
        /// </summary>
        public void doVisit(object sender, EventArgs e)
        {
            IList list = Form.grid.SelectedItems;
            if (list.Count == 0)
            {
                MessageBox.Show("没有选中商品!");
            }
            else
            {
                UIUtils.CheckError(list.Count > 150, "报修商品不能超过150行");
                string billids = "";
                string fulls = "";
                for (int i = 0; i < list.Count; i++)
                {
                    IHashObject hash = (HashObject)list[i];
                    if (fulls == "")
                    {
                        // The first row fixes the bill; each later row is compared with it and its
                        // fullname is appended with ";", so items A and B on bill 30 give fullname
                        // "A;B".
                        fulls = hash["fullname"].ToString();
                        billids = hash["billnumberid"].ToString();
                    }
                    else
                    {
                        UIUtils.CheckError(billids != hash["billnumberid"].ToString(),"一次只能对一张报修单进行回访！");
                        fulls = fulls + ";" + hash["fullname"].ToString();
                    }
                }
                IHashObject hashNew = new HashObject();
                hashNew["billnumberid"] = billids; 
                hashNew["fullname"] = fulls;
                // Here flag is the integer 1, while the reassignment request uses the string "bx".
                hashNew["flag"] = 1;
                ActionFormEvent visitForm = new ActionFormEvent();
                PageAction business = CarpaClient.Plug.ObjectFactory.Create<PageAction>(typeof(VisitAction));
                visitForm.doExecuteModal(business, hashNew, Form);
                visitForm.doOkRefreshPage(Form.grid, business);
            }
        }
        #endregion
        
        /// <summary>
        /// Opens the repair history for exactly one selected item as an MDI window. It passes that
        /// row's billnumberid, id and ptypeid plus flag "1".
        /// </summary>
        public void doBill(object sender, EventArgs e)
        {
            IList list = Form.grid.SelectedItems;
            if (list.Count == 0)
            {
                MessageBox.Show("没有选中商品！");
            }
            else
            {
                UIUtils.CheckError(list.Count > 1, "只能对一个报修商品查询维修历程，请重新选择查询商品！");
                IHashObject pageParams = new HashObject();
                for (int i = 0; i < list.Count; i++)
                {
                    IHashObject hash = (IHashObject)list[i];
                    pageParams["billnumberid"] = hash["billnumberid"];
                    pageParams["id"] = hash["id"];
                    pageParams["ptypeid"] = hash["ptypeid"];
                    pageParams["flag"] = "1";
                }
                PageAction billAction = CarpaClient.Plug.ObjectFactory.Create<PageAction>(typeof(RepairBillListAction));
                new ActionFormEvent().doExecuteMDI(billAction, pageParams, Form);
            }
        }

        #region 刷新
        /// <summary>
        /// Opens the query-input dialog with notre set to 1. When its Ok event fires, it re-runs
        /// the grid query with the chosen criteria.
        /// </summary>
        public void doGridPagerRefresh(object sender, EventArgs e)
        {
            IHashObject pageParams = new HashObject();
            pageParams["notre"] = 1;
            PageAction WxBxInputAction = CarpaClient.Plug.ObjectFactory.Create <PageAction>(typeof(WxBxInputAction));
            WxBxInputAction.PageParams = pageParams;
            WxBxInputAction.ExecuteModal();
            WxBxInputAction.Form.Ok += (sender1, e1) =>
            {
                IHashObject para = WxBxInputAction.Form.SaveData();
                // The date label becomes "start至end" from the saved input.
                Form.queryDate.Text = para["startDate"].ToString() + "至" + para["endDate"].ToString();
                // Merges this page's own PageParams with the input-form data before the query
                // runs, so the values just entered win.
                IHashObject merged = new HashObject();
                PageParams.CopyTo(merged);
                para.CopyTo(merged);
                GridPagerRefresh.doGridPagerRefresh(merged, null, null, Form.grid);
            };

        } 
        #endregion


    }
}
