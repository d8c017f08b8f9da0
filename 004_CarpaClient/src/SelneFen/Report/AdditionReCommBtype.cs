using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Ink;
using System.Windows.Input;
using System.Windows.Media.Animation;
using Galbenia.Windows.Controls;
using Carpa.Silverlight;
using GraspControls;
using Galbenia.XiWa.Script.Proxy;
using CarpaServer.Report.Proxy;
using Carpa.Collections;
using CarpaClientScheme.Report;
using SelneFen.Common;
using SelneFen;
using SelneFen.Common;
using CarpaClient.BillRunner;
using CarpaClientScheme.Input;
using Galbenia.Windows.Common;
using CarpaServer.Common.Proxy;

namespace SelneFen.Report
{
    /// <summary>
    /// Consignment balance page for customers or suppliers. "mode" = 1 picks the entrust side, and
    /// "flag" = 1 shows a flat list instead of the btype tree.
    /// </summary>
    public class AdditionReCommBtype : CarpaClientScheme.Report.ReportPage<AdditionReCommBtypeServiceProxy>
    {
        bool IsList
        {
            get { return this.PageParams.GetValue<int>("flag", 0) == 1; }
        }

        bool IsEntrust
        {
            get { return this.PageParams.GetValue<int>("mode", 0) == 1; }
        }
        public override int Limit()
        {
            // Right 300 guards the entrust view and right 296 the other view.
            int code = this.IsEntrust ? 300 : 296;
            return code;
        }

        protected override IList<Galbenia.Windows.Controls.Column> AppendGridColumns()
        {
            // Tree mode is the reverse of list mode and must be set before the grid config is
            // chosen.
            this.MainAction.isTree = !IsList;

            IList<Galbenia.Windows.Controls.Column> colList = new List<Galbenia.Windows.Controls.Column>();

            // Each of the four mode/flag combinations has its own grid layout: 298, 368, 299 or
            // 377.
            if (!IsEntrust)
            {
                if (!IsList)
                {
                    this.MainForm.Grid.ConfigID = 298;
                }
                else
                {
                    this.MainForm.Grid.ConfigID = 368;
                }

            }
            else
            {
                if (!IsList)
                {
                    this.MainForm.Grid.ConfigID = 299;
                }
                else
                {
                    this.MainForm.Grid.ConfigID = 377;
                }
            }

            colList.Add(HHColumn.BtypeColumn("busercode,bfullname", "", "btypeid", true, true));
            colList.Add(HHColumn.TotalColumn("未结算金额", "未结算金额", true, true));
            colList.Add(HHColumn.TotalColumn("未结算成本金额", "未结算成本金额", true, true));

            return colList;
        }

        /// <summary>
        /// In tree mode the clicked node id becomes the parent filter. In list mode parid becomes a
        /// prefix pattern, for example btypeid "00012" gives "00012%", and an empty id or "00000"
        /// gives "%" for all units.
        /// </summary>
        public void LoadBrGridData(string atypeid)
        {
            if (!IsList)
            {
                this.PageParams["parid"] = atypeid;
            }
            else
            {
                string btypeid = this.PageParams.GetValue<string>("btypeid");

                if (btypeid == "" || btypeid == "00000")
                {
                    this.PageParams["parid"] = "%";
                }
                else
                {
                    this.PageParams["parid"] = btypeid + "%";
                }
            }
           
          
            // Row and page are saved before the refresh so the same position can be selected again
            // after the reload.
            int rowindex = this.MainForm.Grid.SelectedRowIndex;
            int pageindex = this.MainForm.Grid.Pager.PageIndex;
             //重载树
            this.MainForm.Grid.Pager.RefreshPage(this.PageParams, pageindex, delegate
            {
                ReportCommon.SelectOldIndex(this.MainForm.Grid, rowindex);
             
            });
        }

        internal void DoDetail(object sender, EventArgs e)
        {
            if (!AppUtilsClient.CheckGridRow(this.MainForm.Grid, -1, 0)) return;

            // Opening the detail ledger needs right 314; when it is missing, the page quietly does
            // nothing.
            if (!LimitUtils.Limit(314, OperatorLimit.MayBe, 1)) return;

            InputBasePageAction action = new InputBasePageAction();

            InputMode mode = new InputMode();
            mode.DataMode = InputDataMode.MayBeORG;
            mode.Lable.Add(InputUnit.PTypeLable);

            action.PageParams["mode"] = mode;

            action.Form.Ok += delegate(object sender1, System.ComponentModel.CancelEventArgs e1)
            {
                IHashObject data = this.MainForm.Grid.SelectedRowData;

                //结果参数
                IHashObject result = action.result;
                // Entrust and the other view differ only in flag 6/2, mode W/R and the fixed
                // ktypeid; the other filters are set to empty or "00000".
                result["flag"] = this.IsEntrust ? 6 : 2;
                result["mode"] = this.IsEntrust ? "W" : "R";
                // Only the selected row's btypeid narrows the ledger; all other ledger filters
                // stay blank or "00000".
                result["ktypeid"] = this.IsEntrust ? "9999900002" : "9999900003";
                result["atypeid"] = "";
                result["ptypeid"] = "";
                result["btypeid"] = data.GetValue<string>("btypeid");
                result["etypeid"] = "";
                result["dtypeid"] = "00000";
                result["ztypeid"] = "00000";
                result["period"] = "PERIOD";
                result["ktypeid2"] = "00000";
                result["vchtype"] = 0;
                result["operator"] = UserInfo.UserID;

                BookReComm bill = new BookReComm();
                result.CopyTo(bill.PageParams);
                bill.ExecuteMDI();
            };

            action.ExecuteModal();
        }

        internal void DoShowList(object sender, EventArgs e)
        {
            if (!AppUtilsClient.CheckGridRow(this.MainForm.Grid, -1, 0)) return;

            IHashObject data = this.MainForm.Grid.SelectedRowData;

            GetListStyleAction action = new GetListStyleAction();

            action.PageParams["fullname"] = AppUtilsClient.GetBaseInfoCacheKeyValue("btype", data.GetValue<string>("btypeid"), "bfullname");
         
            action.Form.Ok += delegate(object sender1, System.ComponentModel.CancelEventArgs e1)
            {
                int style = action.Form.ListStyle.SelectedIndex;

                // List style 1 is allowed only for a row with children (sonnum > 0). CheckError
                // raises the message, and the dialog is closed first so it does not stay open
                // behind the error.
                if (data.GetValue<int>("sonnum") <= 0 && style == 1)
                {
                    action.Form.Close();
                    UIUtils.CheckError(true, string.Format("只能对一类单位进行列表!"));
                }

                AdditionReCommBtype reCommBtype = new AdditionReCommBtype();

                // The new page copies this page's params, then switches to list mode with the
                // zero-amount filter on.
                this.PageParams.CopyTo(reCommBtype.PageParams);

                reCommBtype.PageParams["flag"] = 1;
                reCommBtype.PageParams["filter"] = 1;
                // Style 0 lists all units ("00000"); style 1 lists only the selected class.
                reCommBtype.PageParams["btypeid"] = (style == 0 ? "00000" : data.GetValue<string>("btypeid"));

                string btypeid = reCommBtype.PageParams.GetValue<string>("btypeid");

                if (btypeid == "" || btypeid == "00000")
                {
                    reCommBtype.PageParams["parid"] = "%";
                }
                else
                {
                    reCommBtype.PageParams["parid"] = btypeid + "%";
                }

             

                reCommBtype.ExecuteMDI();

                

            };

            action.ExecuteModal();
        }

        internal void DoBeforeBind(object sender, EventArgs e)
        {
            this.CheckLimit();
            this.IsShowTree();
        }

        void CheckLimit()
        {
            // Without right 403 both unsettled amounts are masked. Without right 846 only the
            // unsettled amount is masked, so a user may still see cost and not amount.
            if (!LimitUtils.Limit(403, OperatorLimit.MayBe, 0))
            {
                ReportCommon.ReplaceToMack(this.MainForm.Grid, new string[] { "未结算成本金额", "未结算金额" });
            }

            if (!LimitUtils.Limit(846, OperatorLimit.MayBe, 0))
            {
                ReportCommon.ReplaceToMack(this.MainForm.Grid, new string[] { "未结算金额" });
            }
        }

        internal void DoLoaded(object sender, EventArgs e)
        {
            if (this.IsList)
            {
                this.MainForm.Grid.AllowDistributing = true;
            }

            // SetFBBGridMenuFFH gets IsList as its first flag and false as its second.
            ReportCommon.SetFBBGridMenuFFH(MainForm.Grid,  IsList, false);

            DropDownEdit filter = MainForm.FindControl<DropDownEdit>("Filter");

            // The "show zero rows" item (value 2) is offered only in tree mode. List mode starts
            // with item 1, which hides zero rows, and sets the param to match.
            if (!this.IsList)
            {
                ListItem itemEmpty = new ListItem();
                itemEmpty.Text = "显示金额为0的行";
                itemEmpty.Value = 2;
                filter.Items.Add(itemEmpty);
            }
            else
            {
                filter.SelectedIndex = 1;
                this.PageParams["filter"] = 1;
            }
        }

        internal void DoRowDoubleClick(object sender, EventArgs e)
        {
            if (!AppUtilsClient.CheckGridRow(this.MainForm.Grid, -1, 0)) return;

            IHashObject row = this.MainForm.Grid.SelectedRowData;

            // A double-click opens the ledger only on a leaf unit (sonnum 0); class rows do
            // nothing.
            if (row.GetValue<int>("sonnum") == 0)
            {
                DoDetail(sender, e);
            }
        }

        public override void IsShowTree()
        {
            ReportCommon.IsShowBoard(this.MainForm, !this.IsList);
        }

        protected override void InitPage()
        {
            if (!IsList)
            {
                this.Form.Title = this.IsEntrust ? "委托客户查询" : "受托供应商查询";
            }
            else
            {
                this.Form.Title = this.IsEntrust ? "委托客户查询列表" : "受托供应商查询列表";
            }

            this.MainForm.PageTitle.Text = this.Form.Title;

            DropDownEdit filter = new DropDownEdit();
            filter.Label = "过滤";
            filter.Width = 140;
            filter.Name = "Filter";
            filter.SelectedIndex = 0;
            filter.DropDownStyle = DropDownStyle.DropDownList;
            filter.Change += (sender, e) =>
            {
                // The selected index is sent as the filter code, so the order of the items must
                // stay 0, 1 and then 2.
                int type = this.MainForm.FindControl<DropDownEdit>("Filter").SelectedIndex;

                this.PageParams["filter"] = type;

                //重载树
                int rowindex = this.MainForm.Grid.SelectedRowIndex;
                int pageindex = this.MainForm.Grid.Pager.PageIndex;
                this.MainForm.Grid.Pager.RefreshPage(this.PageParams, pageindex, delegate
                {
                    ReportCommon.SelectOldIndex(this.MainForm.Grid, rowindex);
                    this.MainForm.FindControl<DropDownEdit>("Filter").Focus();
                });
            };

            ListItem itemAll = new ListItem();
            itemAll.Text = "全部显示";
            itemAll.Value = 0;
            filter.Items.Add(itemAll);

            ListItem itemNotEmpty = new ListItem();
            itemNotEmpty.Text = "不显示金额为0的行";
            itemNotEmpty.Value = 1;
            filter.Items.Add(itemNotEmpty);

            this.MainForm.Controls.Add(filter);
            this.MainForm.SecongRight.Items.Add(filter);
            // The tree reload passes the node id through the parid param, and btypeid is the row
            // key.
            this.MainForm.Grid.ParentIdParam = "parid";
            this.MainForm.Grid.TypeIdField = "btypeid";

            if (!IsList)
            {
                GraspButton btnlist = new GraspButton();
                btnlist.Text = "列表";
                btnlist.Name = "ShowList";
                btnlist.Click += new System.EventHandler(DoShowList);
                this.MainForm.Controls.Add(btnlist);
                this.MainForm.BottomLeft.Items.Add(btnlist);

                // ForBack is called with false for tree mode only.
                ReportCommon.ForBack(this.MainForm, false);

                //客商字典设置
                this.MainForm.BaseInfoTreeView.TypeName = "btype";
            }

            GraspButton btnDetail = new GraspButton();
            btnDetail.Text = "明细账本";
            btnDetail.Name = "Detail";
            btnDetail.Click += new System.EventHandler(DoDetail);
            this.MainForm.Controls.Add(btnDetail);
            this.MainForm.BottomLeft.Items.Add(btnDetail);

            this.MainForm.Grid.BeforeDataBind += new EventHandler(DoBeforeBind);
            this.MainForm.Grid.Loaded += new RoutedEventHandler(DoLoaded);

            //双击事件
            this.MainForm.Grid.RowDoubleClick += new EventHandler(DoRowDoubleClick);
        }
    }
}
