/*
 * Drives the trading-unit analysis page, whose grid rows carry a unit id, name and the arwarnup
 * and apwarnup limit values. ShowData validates the date range and refreshes the grid query from
 * the form. The other handlers start from the selected row: ChangeLimitTotal edits limits through
 * a modal SetUnitAnalyAction and saves them via the service, ShowDetail opens
 * ShouldPorRBillDetailAction, and CheckAccount opens CheckAccountTotalAction. The detail and
 * reconciliation pages are fed from the pager's QueryParams, the filters of the last query run,
 * combined with the selected unit's id and name.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;

using Galbenia.Common;
using Carpa.Collections;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using Carpa.Net;

using CarpaServer;
using CarpaServer.Base;
using CarpaServer.Account;
using CarpaServer.Vch;
using CarpaServer.Base.Proxy;
using CarpaServer.Account.Proxy;

using CarpaClient.Controls;

using MessageBox = Galbenia.Windows.Common.MessageBox;
using DataGrid = Galbenia.Windows.Controls.DataGrid;

namespace CarpaClient.Account
{
    /// <summary>
    /// 往来单位分析
    /// </summary>
    public class WLAanalyseAction : PageAction<WLAanalyseForm,WLAanalyseServiceProxy>
    {
        #region constructors

        public WLAanalyseAction(WLAanalyseForm form)
            : base(form)
        {
        }

        public WLAanalyseAction()
        {
        }

        protected override WLAanalyseForm CreateForm()
        {
            return GamlReader.LoadForm<WLAanalyseForm>("Account/WLAanalyse.gaml");
        }

        #endregion

        #region initialize

        /// <summary>
        /// 初始化
        /// </summary>
        public override void Initialize()
        {
            base.Initialize();
        }

        #endregion

        #region component event

        /// <summary>
        /// 显示数据
        /// </summary>
        internal void ShowData(object sender, EventArgs e)
        {
            // Checks run in order (missing start, missing end, start after end), each ending in a
            // message and an early return.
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
            if (Convert.ToDateTime(Form.startdate.Value) > Convert.ToDateTime(Form.enddate.Value))
            {
                MessageBox.Show("开始日期不能大于结束日期！");
                return;
            }
            IHashObject row = Form.SaveData();
            // The values SaveData collects become the query of the grid's pager.
            Form.GetControl<DataGrid>("grid").Pager.Refresh(row);
        }

        #endregion

        #region grid event

        /// <summary>
        /// 单位设置
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        internal void ChangeLimitTotal(object sender, EventArgs e)
        {
            // These strings are captured by the Ok handler below. ARLimite and APLimite first hold
            // the row's current limits and are later overwritten with the dialog's values.
            string szBtypeid, szBfullname, ARLimite, APLimite;
            bool szSetAll;
            IHashObject row = Form.grid.SelectedRowData;
            if (row == null)
                return;
            szBtypeid = row["btypeid"].ToString();
            szBfullname = row["btypeid_bfullname"].ToString();
            ARLimite = row["arwarnup"].ToString();
            APLimite = row["apwarnup"].ToString();
            // The dialog receives the unit id, name and current limits through PageParams under
            // the keys btypeid, bfullname, ARLimite and APLimite.
            SetUnitAnalyAction WarnSet = new SetUnitAnalyAction();
            WarnSet.PageParams.Add("btypeid", szBtypeid);
            WarnSet.PageParams.Add("bfullname", szBfullname);
            WarnSet.PageParams.Add("ARLimite", ARLimite);
            WarnSet.PageParams.Add("APLimite", APLimite);
            WarnSet.ExecuteModal();
            // The handler runs when the dialog's Ok fires. SetAll decides whether the limits go to
            // every grid row or only to the selected unit.
            WarnSet.Form.Ok += delegate(object sender1, System.ComponentModel.CancelEventArgs e1)
            {
                // The (bool) cast requires SetAll's value to be a boxed bool; a null value throws.
                szSetAll = (bool)WarnSet.Form.SetAll.Value;
                ARLimite = WarnSet.Form.ARLimite.Value.ToString();
                APLimite = WarnSet.Form.APLimite.Value.ToString();
                if (szSetAll)
                {
                    // With SetAll, all rows currently in the grid are sent to WarnSetupMulti
                    // together with the two limits.
                    IList result = Form.grid.SaveData();
                    Service.WarnSetupMulti(result,ARLimite,APLimite,delegate(int num)
                    {
                        // The callback treats -1 as failure, which only shows a message. Any other
                        // value reloads the grid with its existing query so the new limits appear.
                        if (num == -1)
                        {
                            MessageBox.Show("数据库操作失败！");
                            return;
                        }
                        else
                            Form.grid.Pager.Refresh();
                    });
                }
                else
                {
                    // Otherwise only szBtypeid, the unit selected when the dialog opened, is
                    // updated.
                    Service.WarnSetup(szBtypeid, ARLimite, APLimite, delegate(int num)
                    {
                        if (num == -1)
                        {
                            MessageBox.Show("数据库操作失败！");
                            return;
                        }
                        else
                            Form.grid.Pager.Refresh();
                    });

                }
            };
        }

        /// <summary>
        /// 单据明细
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        internal void ShowDetail(object sender, EventArgs e)
        {
            PageAction BillDetail = new ShouldPorRBillDetailAction();
            IHashObject data = Form.grid.SelectedRowData;
            if (data == null)
                return;
            // Cloning keeps the pager's stored query unchanged while the unit fields and flag are
            // added for the detail page.
            IHashObject row = Form.grid.Pager.QueryParams.Clone();
            
            row["btypeid"] = data["btypeid"];
            row["bfullname"] = data["btypeid_bfullname"];
            row["flag"] = "WLFX";
            // includeYS and includeYF are stored in the query as bools but passed on as numbers,
            // so a true includeYS becomes 1 and false becomes 0.
            row["includeYS"] = row.GetValue<bool>("includeYS")?1:0;
            row["includeYF"] = row.GetValue<bool>("includeYF")?1:0;
            BillDetail.PageParams = row;
            BillDetail.ExecuteMDI();
        }
        /// <summary>
        /// 对账
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        internal void CheckAccount(object sender, EventArgs e)
        {
            // An empty grid or a missing selection ends the handler without any message.
            if(Form.grid.RecordCount==0)
                return;
            IHashObject pagerData = Form.grid.Pager.QueryParams;
            IHashObject data = Form.grid.SelectedRowData;
            if (data == null)
                return;
            // btypeid_bsonnum is compared as text. Only a unit whose value reads "0" may be
            // reconciled, which the message describes as a unit without children.
            if (data["btypeid_bsonnum"].ToString() != "0")
            {
                MessageBox.Show("往来对账必须选择一个没有子集的单位！");
                return;
            }
            PageAction CheckAccoun = new CheckAccountTotalAction();
            // The dates, ctypeid and cfullname come from the last query's parameters, not from the
            // current form, and are passed on as strings.
            CheckAccoun.PageParams.Add("StartDate", pagerData["StartDate"].ToString());
            CheckAccoun.PageParams.Add("Enddate", pagerData["Enddate"].ToString());
            CheckAccoun.PageParams.Add("ctypeid", pagerData["ctypeid"].ToString());
            CheckAccoun.PageParams.Add("cfullname", pagerData["cfullname"].ToString());
            CheckAccoun.PageParams.Add("btypeid", data["btypeid"].ToString());
            CheckAccoun.PageParams.Add("bfullname", data["btypeid_bfullname"].ToString());
            // The direct (bool) casts require includeYS and includeYF to be stored as bools. They
            // are forwarded as 1 or 0, as in ShowDetail.
            CheckAccoun.PageParams.Add("includeYS", (bool)pagerData["includeYS"] ? 1 : 0);
            CheckAccoun.PageParams.Add("includeYF", (bool)pagerData["includeYF"] ? 1 : 0);
            CheckAccoun.ExecuteMDI();
        }
        #endregion

        #region methods
        #endregion
    }
}
