/*
 * Bill-selection dialog. doQuery fills grid with bills filtered by date range, stock, employee,
 * bill code, state, product and the type codes chosen in two checkboxes. Checking a row in grid
 * updates the comma-separated strBillIds and reloads both detail grids, gridptype and griditems,
 * fully selected, with that list. doConfirm builds its own id list from grid's selected rows and
 * passes it back through the form's PageParams under billnumberids before DoOk. A new query clears
 * strBillIds and both detail grids once grid reloads.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Carpa.Collections;
using Galbenia.Windows.Controls;

namespace CarpaClient.Common
{
    [CommonAttribute.ExtendMap]
    public class WxInvoiceSelectBillAction : 
        Galbenia.Windows.Controls.PageAction<WxInvoiceSelectBillForm, CarpaServer.Common.Proxy.WxInvoiceSelectBillServiceProxy>
    {
        public string strBillIds = string.Empty;
        public string billtype = string.Empty;

        public override void Initialize()
        {
            base.Initialize();
            this.Form.Stype.IsVisible = SysData.IfSType;
            // For these QPVer values, the RepairBill box starts unchecked.
            if (AppUtilsClient.QPVer == "Qp_Pj" || AppUtilsClient.QPVer == "Qp_2s" || AppUtilsClient.QPVer == "Qp_Mr")
            {
                this.Form.RepairBill.IsChecked = false;
            }
        }

        public WxInvoiceSelectBillAction(WxInvoiceSelectBillForm form)
            : base(form)
        {
        }

        public WxInvoiceSelectBillAction()
        {
        }

        protected override WxInvoiceSelectBillForm CreateForm()
        {
           
            return Galbenia.Windows.Gaml.GamlReader.LoadForm<WxInvoiceSelectBillForm>("Common/WxInvoiceSelectBill.gaml");
        }

        /// <summary>
        /// 查询单据
        /// </summary>
        public void doQuery(object sender, EventArgs e)
        {
            // Rejects a start date that is either null or an empty string.
            if (this.Form.StartDate.Value == null || this.Form.StartDate.Value.ToString() == "")
            {
                Galbenia.Windows.Common.UIUtils.CheckError(true, "请输入起始日期！");
            }

            if (this.Form.EndDate.Value == null || this.Form.EndDate.Value.ToString() == "")
            {
                Galbenia.Windows.Common.UIUtils.CheckError(true, "请输入结束日期！");
            }

            // The type list comes from the two boxes. Both checked gives "195,178", one checked
            // gives its single code, and none checked is reported as an error.
            string szBillType = "";
            if (this.Form.FirstRepairBill.IsChecked)
            {
                szBillType = "178";
            }
            if (this.Form.RepairBill.IsChecked)
            {
                if (szBillType != "") szBillType = "195," + szBillType;
                else szBillType = "195";
            }
            Galbenia.Windows.Common.UIUtils.CheckError(szBillType == "", "请选择单据类型！");

            IHashObject PageParams = new HashObject();
            // Casting to DateTime and taking Date drops the time part.
            PageParams["startDate"] = ((DateTime)this.Form.StartDate.Value).Date;
            PageParams["endDate"] = ((DateTime)this.Form.EndDate.Value).Date;
            PageParams["szKtypeid"] = this.Form.Stock.Value;
            PageParams["szEtypeid"] = this.Form.Employee.Value;
            PageParams["szBillCode"] = this.Form.BillCode.Text;
            PageParams["szBillType"] = szBillType;
            PageParams["state"] = this.Form.State.Value;
            PageParams["ptypeid"] = this.Form.Ptype.Value;
            // After grid reloads, the earlier checks and the detail grids refer to old rows, so
            // all three are reset.
            this.Form.grid.Pager.Refresh(PageParams, () =>
            {
                strBillIds = "";
                this.Form.gridptype.DataSource = null;
                this.Form.griditems.DataSource = null;
            });

        }

        /// <summary>
        /// 查看单据
        /// </summary>
        public void doShowBill(object sender, EventArgs e)
        {
            // Passes grid to ShowBillTraveler in audit-bill mode.
            new ShowBillTraveler(EShowBillModel.AuditBill).ShowBill(this.Form.grid, 0);
        }

        /// <summary>
        /// 确定按钮
        /// </summary>
        public void doConfirm(object sender, EventArgs e)
        {
            // Reported as an error when grid is grouped or merged.
            Galbenia.Windows.Common.UIUtils.CheckError(this.Form.grid.XWGridState != XWGridState.Normal, "当前是在分组或合并状态下，禁止操作！");
            string szBillNumberIds = "";
            IList mySelectedItems = this.Form.grid.SelectedItems;
            // Reads grid's SelectedItems rather than strBillIds. Selected ids 7 and 9 give "7,9".
            for (int i = 0; i < mySelectedItems.Count; i++)
            {
                if (szBillNumberIds != "")
                {
                    szBillNumberIds += "," + ((IHashObject)mySelectedItems[i])["billnumberid"];
                }
                else
                {
                    szBillNumberIds = ((IHashObject)mySelectedItems[i])["billnumberid"].ToString();
                }
            }
            if (szBillNumberIds == "")
            {
                Galbenia.Windows.Common.UIUtils.CheckError(true, "没有选择单据！");
            }

            // The result reaches the caller through the form's PageParams.
            this.Form.PageParams["billnumberids"] = szBillNumberIds;

            this.Form.DoOk();
        }

        public void doChkChecked(object sender, Galbenia.Windows.Controls.ColumnChangeEventArgs e)
        {
            // While either detail grid is loading, the check change is reverted by restoring
            // OldValue.
            if (this.Form.gridptype.Pager.IsLoading)
            {
                e.Value = e.OldValue;
            }
            else if (this.Form.griditems.Pager.IsLoading)
            {
                e.Value = e.OldValue;
            }
            else
            {
                int i = 0;
                string StrResult = "";
                IHashObject RowData = this.Form.grid.SelectedRowData;
                if (RowData.GetValue<bool>("chk"))
                {
                    if (strBillIds != "") strBillIds += "," + RowData["billnumberid"].ToString();
                    else strBillIds = RowData["billnumberid"].ToString();
                    billtype = RowData["billtype"].ToString();
                }
                else
                {
                    // Removal by exact token: unchecking 9 in "7,9,11" splits it into 7, 9 and 11
                    // and rejoins it as "7,11". Empty pieces are skipped.
                    string[] StrArray = strBillIds.Split(',');
                    for (i = 0; i < StrArray.Length; i++)
                    {
                        if (StrArray[i] != "")
                        {
                            if (StrArray[i] != RowData["billnumberid"].ToString())
                            {
                                if (StrResult != "")
                                {
                                    StrResult += "," + StrArray[i];
                                }
                                else
                                {
                                    StrResult = StrArray[i];
                                }
                            }
                        }
                    }
                    strBillIds = StrResult;
                    billtype = RowData["billtype"].ToString();
                }
                IHashObject PageParams = new HashObject();
                // The same parameter object feeds both detail refreshes, and each refreshed grid
                // is fully selected once it loads.
                PageParams["billnumberids"] = strBillIds;

                this.Form.gridptype.Pager.Refresh(PageParams, () =>
                {
                    this.Form.gridptype.SelectAll();
                });

                this.Form.griditems.Pager.Refresh(PageParams, () =>
                {
                    this.Form.griditems.SelectAll();
                });

            }
        }

    }
}
