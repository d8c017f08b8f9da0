/*
 * Builds a report page that lists retail shift handovers by store, POS number and cashier.
 * AppendGridColumns lays out the grid, including a "零售收款" group whose children come partly from
 * two account-type queries; the typeids of those queried children go into PageParams["datafield"].
 * InitPage adds cashier and store labels and a condition button. The button's modal dialog copies
 * its result into PageParams, normalizes the store fields, reloads the current page and refreshes
 * the labels. Before each bind the labels are filled from PageParams, and once loaded the grid's
 * distributing, grouping and collapsing are turned off.
 */
using CarpaClient;
using CarpaClient.Common;
using System;
using System.Collections;
using System.Collections.Generic;
using Carpa.Collections;
using Galbenia.Windows.Controls;
using GraspControls;
using SelneFen.Common;
using SelneFen;
using CarpaClientScheme.Input;
using System.Windows.Input;
using System.Windows;
using CarpaClient.Tc;
using InputMode = CarpaClientScheme.Input.InputMode;
namespace SelneFen.Report
{
    public  class FrmLEOWORK : CarpaClientScheme.Report.ReportPage<CarpaServer.Report.Proxy.FrmLEOWORKServiceProxy>
    {

        /// <summary>
        /// Always returns the fixed value 331, whatever the user or data.
        /// </summary>
        public override int Limit()
        {
            int makerLimitID = 331;
            return makerLimitID;
        }

        #region AppendGridColumns

        /// <summary>
        /// HadPos is read once and gates every POS-only column below. The member and service
        /// recharge columns also need TraDevVersion 0, 3 or 4, so with POS data on version 1 they
        /// are left out.
        /// </summary>
        protected override IList<Column> AppendGridColumns()
        {
            bool HadPos = SysData.HadPosData();

            IList<string> datafields = new List<string>();

            MainAction.isTree = false;
            //表格样式
            MainForm.Grid.ConfigID = 513;

            IList<Column> HHcloumns = new List<Column>();

            HHcloumns.Add(HHColumn.TextColumn("门店名称", "menname"));
            HHcloumns.Add(HHColumn.TextColumn("POS机号", "posno"));

            // One column shows both cashier code and full name, pairing the comma-separated fields
            // with the captions in order, bound to etypeid.
            Column colcls = HHColumn.EtypeColumn("eusercode,efullname", "收银员编号,收银员全名", "etypeid");
            colcls.Width = 90;
            HHcloumns.Add(colcls);

            HHcloumns.Add(HHColumn.TextColumn("当班时间", "onwork"));
            HHcloumns.Add(HHColumn.TextColumn("交班时间", "offwork"));
            HHcloumns.Add(HHColumn.TotalColumn("零售实收金额", "lstotal"));
            if (HadPos) HHcloumns.Add(HHColumn.TotalColumn("钱箱初始金额", "pettycash"));
            Column tmpcol = HHColumn.TotalColumn("零售退货金额", "lsthtotal");
            tmpcol.Width = 100;
            HHcloumns.Add(tmpcol);
            HHcloumns.Add(HHColumn.TotalColumn("优惠", "yhyhtotal"));
            HHcloumns.Add(HHColumn.TotalColumn("零售现金收款", "xjtotal"));
            HHcloumns.Add(HHColumn.TotalColumn("零售银行存款", "yhtotal"));
            if (HadPos)
            {
                if (SysData.TraDevVersion == 0  || SysData.TraDevVersion == 4 || SysData.TraDevVersion == 3)
                {
                    HHcloumns.Add(HHColumn.TotalColumn("会员充值总金额", "hypaytotal"));
                    HHcloumns.Add(HHColumn.TotalColumn("服务项目充值总金额", "fwxmcztotal"));
                }
            }
            HHcloumns.Add(HHColumn.TotalColumn("实收金额", "total"));
            // Carries workuniqueid in each row without showing it to the user.
            HHcloumns.Add(HHColumn.TextColumnVis("workuniqueid", false));

            // Children are added in this order: accounts from the first query, member stored
            // value, the two POS-only columns, then accounts from the second query.
            Column colls = new Column() { Caption = "零售收款", DataField = "lssk" };
            // The same parameter object serves both queries. All three keys are overwritten before
            // the second call, so no value from the first query carries over.
            IHashObject pp = new HashObject();
            pp["v"]= "x";
            pp["operator"] = UserInfo.UserID;
            pp["atypeid"] = "0000100003%";
            IList templist = Service.QueryAtype(pp);
            foreach (IHashObject oo in templist)
            {
                // Each returned account becomes a total column captioned with its afullname and
                // bound to a data field named after its typeid.
                Column col = HHColumn.TotalColumn(oo.GetValue<string>("afullname"), oo.GetValue<string>("typeid"));
                colls.Children.Add(col);
                // Only the queried typeids are collected here. The fixed children cztotal,
                // xjqtotal and jftotal are not part of datafields.
                datafields.Add(oo.GetValue<string>("typeid"));
            }
            colls.Children.Add(HHColumn.TotalColumn("会员储值", "cztotal"));
            if (HadPos)
            {
                colls.Children.Add(HHColumn.TotalColumn("现金券", "xjqtotal"));
                colls.Children.Add(HHColumn.TotalColumn("积分付款", "jftotal"));
            }
            pp["v"] = "v";
            pp["operator"] = UserInfo.UserID;
            pp["atypeid"] = "0000100004%";
            IList templist2 = Service.QueryAtype(pp);
            foreach (IHashObject oo1 in templist2)
            {
                 Column col = HHColumn.TotalColumn(oo1.GetValue<string>("afullname"), oo1.GetValue<string>("typeid"));
                 colls.Children.Add(col);
                 datafields.Add(oo1.GetValue<string>("typeid"));
            }
            HHcloumns.Add(colls);
            // The list rides along in PageParams, which is the object passed to the pager on every
            // refresh.
            PageParams["datafield"] = datafields;
            return HHcloumns;
        }

        #endregion

        #region LoadBrGridData

        /// <summary>
        /// Reloads the page the user is on rather than page one. For example, if row 5 on page 2
        /// was selected, page 2 is refreshed with the current PageParams and row 5 is reselected in
        /// the callback.
        /// </summary>
        public void LoadBrGridData(string atype = "")
        {
            int rowindex = MainForm.Grid.SelectedRowIndex;
            int baseIndex = MainForm.Grid.Pager.PageIndex;

            MainForm.Grid.Pager.RefreshPage(
                PageParams,
                baseIndex,
                () => CarpaClient.Common.ReportCommon.SelectOldIndex(MainForm.Grid, rowindex));
        }

        #endregion
        #region DoConditionQuery

        internal void DoConditionQuery(object sender, EventArgs e)
        {
            InputSpecialPageAction action = new InputSpecialPageAction();
            action.Form.Title = "交接班查询";
            action.Form.TitleLable.Text = "交接班查询";
            action.Form.Etype.Label = "收银员";
            InputMode Pmode = new InputMode();
            // The cashier input allows several selections, keyed by code and labelled by full
            // name.
            Pmode.DataMode = InputDataMode.Multi;
            Pmode.Units.Add(InputUnit.Code);
            Pmode.Lable.Add (InputUnit.Fullname);
            action.Form.Mdtype.Mode = CarpaClient.Tc.GraspSelectorManager.FindSelector(
                            action.Form.Mdtype.TypeName, action.Form.Mdtype.ModeName);
            // Limits the store selector to mentype values 3 and 4.
            action.Form.Mdtype.Mode.Param["mentype"] = "3,4";
            action.PageParams["mode"] = Pmode;
            action.PageParams["type"] = 5;

            action.Form.Ok += (sender1, e1) =>
            {
                action.result.CopyTo(PageParams);
                // An empty mdtypeid and "00000" are both treated as no store chosen, so menname
                // and menid are cleared. With "00000", for instance, the store label then shows
                // 全部门店.
                PageParams["menname"]= PageParams.GetValue<string>("mdtypeid") == "" || PageParams.GetValue<string>("mdtypeid") == "00000" ? "" : PageParams.GetValue<string>("mdfullname");
                PageParams["menid"] = PageParams.GetValue<string>("mdtypeid") == "" || PageParams.GetValue<string>("mdtypeid") == "00000" ? "" : PageParams.GetValue<string>("mdtypeid");
                // The grid reloads before the header label is updated, so both reflect the
                // PageParams just copied from the dialog.
                LoadBrGridData("");
                MainAction.UpdateLable(PageParams);
            };
            // Blocks until the dialog closes. The grid is only reloaded through the Ok handler, so
            // cancelling leaves PageParams untouched.
            action.ExecuteModal();
        }

        #endregion
        #region DoBeforeBind

        internal void DoBeforeBind(object sender, EventArgs e)
        {
            // The control names looked up here must match the Name values set in InitPage.
            MainForm.FindControl<TextLabel>("Etype").Text = PageParams.GetValue<string>("efullname");
            // A missing or empty menname shows 全部门店 instead of a blank.
            MainForm.FindControl<TextLabel>("Stores").Text = PageParams.GetValue<string>("menname", "") == "" ? "全部门店" : PageParams.GetValue<string>("menname"); 
        }
        #endregion
        #region DoLoaded

        internal void DoLoaded(object sender, EventArgs e)
        {
            MainForm.Grid.AllowDistributing = false;
            MainForm.Grid.AllowGrouping = false;
            MainForm.Grid.AllowCollapse = false;
        }

        #endregion

        #region InitPage

        /// <summary>
        /// Each control is both registered in MainForm.Controls and placed in a layout panel.
        /// Registering it is what lets DoBeforeBind find the labels by name.
        /// </summary>
        protected override void InitPage()
        {
            Form.Title = "零售交班查询";
            MainForm.PageTitle.Text = Form.Title;
            MainForm.BaseInfoTreeSpacer.IsVisible = false;
            MainForm.BaseInfoTreeView.IsVisible = false;
            TextLabel Etype = new TextLabel();
            Etype.Label = "收银员:";
            Etype.Width = 150;
            Etype.Name = "Etype";
            MainForm.Controls.Add(Etype);
            MainForm.SecondLeft.Items.Add(Etype);

            // Fixed 10-unit gap between the cashier and store labels.
            HPanel hp = new HPanel();
            hp.Width = 10;
            MainForm.Controls.Add(hp);
            MainForm.SecondLeft.Items.Add(hp);

            TextLabel Stores = new TextLabel();
            Stores.Label = "门店名称:";
            Stores.Width = 150;
            Stores.Name = "Stores";
            MainForm.Controls.Add(Stores);
            MainForm.SecondLeft.Items.Add(Stores);

            GraspButton conditionqueryBtn = new GraspButton();
            conditionqueryBtn.Text = "查询条件";
            conditionqueryBtn.Name = "ConditionQuery";
            conditionqueryBtn.Click += new EventHandler(DoConditionQuery);
            MainForm.Controls.Add(conditionqueryBtn);
            MainForm.BottomLeft.Items.Add(conditionqueryBtn);

            // These two handlers fire on the grid itself: before every data bind, and once the
            // grid has loaded.
            MainForm.Grid.BeforeDataBind += new EventHandler(DoBeforeBind);
            MainForm.Grid.Loaded += new RoutedEventHandler(DoLoaded);
        }

        #endregion
    }
}
