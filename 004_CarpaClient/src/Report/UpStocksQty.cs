/*
 * Report page that lists product stock quantities for one warehouse and sends the selected rows to
 * the server for syncing. Initialize seeds PageParams with query filters built from ktypeid, and
 * AppendGridColumns defines the grid's columns and re-runs Initialize. InitPage adds the
 * bottom-left buttons. Choosing a warehouse in a modal selector updates ktypeid, the label and the
 * filter, then reloads the current grid page. Sync sends the selected rows with ktypeid to the
 * service and reloads again. Both reloads restore the previously selected row index.
 */
using Carpa.Collections;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using CarpaClient.Common;
using CarpaClient.Tc;
using CarpaClient;
using CarpaClient.Common;
using CarpaClientScheme.Report;
using CarpaServer.Report.Proxy;
using GraspControls;
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Media.Animation;

namespace CarpaClient.Report
{
    public class UpStocksQty : ReportPage<UpStocksQtyServiceProxy>
    {
        /// <summary>
        /// Holds the selected warehouse id. DoUpdata refuses to sync while it is still "00000" or
        /// empty.
        /// </summary>
        public string ktypeid = "00000";

        public override void Initialize()
        {
            base.Initialize();
            IHashObject para = new HashObject();
            para["cmode"] = "L";
            para["fiktypeid"] = ktypeid;
            para["fiptypeid"] = "00000";
            para["ptypeid"] = "00000";
            para["operatorid"] = UserInfo.UserID;
            para["sumqty"] = "0";
            para["ktypeid"] = ktypeid;
            // Only an empty ktypeid gets the fixed all-warehouses label. "00000" goes through the
            // ktype cache lookup like any other id.
            para["kfullname"] = ktypeid == string.Empty ? "全部仓库" : AppUtilsClient.GetBaseInfoCacheKeyValue("ktype", ktypeid, "kfullname");
            // The filters are copied into base.PageParams so that later page refreshes send them.
            para.CopyTo(base.PageParams);

        }


        protected override IList<Galbenia.Windows.Controls.Column> AppendGridColumns()
        {       //每个gridview中都要加入这两行代码，不能直接放在initpage中，因为这样只能加入左右按纽，不能加入business里的列
            // Each time the columns are built, this rewrites the PageParams filters from the
            // current ktypeid.
            Initialize();

            MainForm.Grid.IsReadOnly = false;
            MainForm.Grid.IsModifyOnly = true;

            IList<Galbenia.Windows.Controls.Column> Columns = new List<Galbenia.Windows.Controls.Column>();

            MainForm.Grid.ConfigID = 1204;

            Form.Title = "仓库商品库存同步";
            MainForm.PageTitle.Text = Form.Title;

            // Binds to the row field "selected", the same field DoReverse flips, and the user
            // cannot hide it.
            Column multSelectColumn = HHColumn.MultSelectColumn(true, "选择", "selected", true);
            multSelectColumn.AllowHide = false;
            Columns.Add(multSelectColumn);

            Columns.Add(HHColumn.PtypeColumn("pusercode,pfullname", "", "ptypeid", true, true));

            // The storage-location column is added only when SysData.Product_Trade is 4.
            if (SysData.Product_Trade == 4)
            {
                Columns.Add(HHColumn.KWtypeColumn("kwusercode,kwfullname", "", "kwtypeid"));
            }

            Columns.Add(HHColumn.PtypeColumn("unit1", "基本单位", "ptypeid"));
            Columns.Add(HHColumn.QtyColumn("库存量", "qty"));
            Columns.Add(HHColumn.QtyColumn("虚拟库存", "ordqty"));
            return Columns;
        }

        #region 基本页面内容
        internal void DoChooseKtype(object sender, System.EventArgs e)
        {
            TcBasePageAction action = new TcBasePageAction();
            GraspXWSelectorEdit myKType = new GraspXWSelectorEdit();
            myKType.TypeName = "ktype";
            myKType.ModeName = "kalltypemode2";
            action.Form.Tag = myKType;

            action.PageParams["basetype"] = "k";
            action.PageParams["parid"] = "00000";
            action.PageParams["flag"] = false;
            action.PageParams["havqty"] = false;
            action.PageParams["modename"] = "ktype";
            action.PageParams["ktypeid"] = string.Empty;

            action.Form.Ok += new EventHandler<CancelEventArgs>((sender1, e1) =>
            {
                //获取返回的 选择行
                IHashObjectList ResultList = ((TcBasePageAction)action.Form.Action).ReturnRowDataList;
                // Only the first returned row is read, so with several selections the first
                // warehouse wins.
                ktypeid = ResultList[0].GetValue<string>("ktypeid").ToString();

                // An empty kfullname shows the all-warehouses label, and the label is updated
                // through MainAction.UpdateLable before the grid reloads.
                PageParams["kfullname"] = ResultList[0].GetValue<string>("kfullname").ToString() == string.Empty ? "全部仓库" : ResultList[0].GetValue<string>("kfullname").ToString();
                MainAction.UpdateLable(PageParams);

                PageParams["fiktypeid"] = ktypeid;
                // The row and page indexes are captured before RefreshPage so the callback can
                // reselect the same row on the same page.
                int index = MainForm.Grid.SelectedRowIndex;       //取第一个被选中的行
                int pageIndex = MainForm.Grid.Pager.PageIndex;
                MainForm.Grid.Pager.RefreshPage(PageParams, pageIndex, () =>
                {
                    ReportCommon.SelectOldIndex(MainForm.Grid, index);
                });
            });
            action.ExecuteModal();
        }
        #endregion
        #region 界面的按键部分
        internal void DoAllChoose(object sender, System.EventArgs e)
        {
            MainForm.Grid.SelectAll();
        }

        internal void DoReverse(object sender, System.EventArgs e)
        {
            int index = MainForm.Grid.SelectedRowIndex;
            IList saveData = MainForm.Grid.SaveData();
            foreach (IHashObject row in saveData)
            {
                bool selected = row.GetValue<bool>("selected", false);
                row["selected"] = !selected;
            }
            MainForm.Grid.DataSource = saveData;
            ReportCommon.SelectOldIndex(MainForm.Grid, index);
        }

        internal void DoUpdata(object sender, System.EventArgs e)
        {
            // Does nothing when no rows are selected. Otherwise a real warehouse is required
            // before the selected items go to the service with ktypeid.
            if (MainForm.Grid.SelectedItems.Count < 1)
                return;

            UIUtils.CheckError(ktypeid == "" || ktypeid == "00000", "请选择仓库，再做同步操作！");

            Service.UpdateMoneInfo(MainForm.Grid.SelectedItems, ktypeid);

            // The row and page are captured after the sync so the refreshed page returns to the
            // same row.
            int index = MainForm.Grid.SelectedRowIndex;

            int pageIndex = MainForm.Grid.Pager.PageIndex;
            MainForm.Grid.Pager.RefreshPage(PageParams, pageIndex, () =>
            {
                ReportCommon.SelectOldIndex(MainForm.Grid, index);
            });

        }

        internal void DoBeforeBind(object sender, EventArgs e)
        {
        }

        internal void DoLoaded(object sender, EventArgs e)
        {
            MainForm.Grid.AllowDistributing = false;
            MainForm.Grid.AllowCollapse = false;
            MainForm.Grid.AllowGrouping = false;
            MainForm.Grid.ShowFooter = false;
        }

        protected override void InitPage()
        {
            // Print and Help are hidden. Each button is added to both MainForm.Controls and the
            // BottomLeft bar and wired to its Do handler.
            MainForm.Print.IsVisible = false;
            MainForm.Help.IsVisible = false;

            GraspButton ChooseKtype = new GraspButton();
            ChooseKtype.Text = "选择仓库";
            ChooseKtype.Name = "ChooseKtype";
            ChooseKtype.Click += new EventHandler(DoChooseKtype);
            MainForm.Controls.Add(ChooseKtype);
            MainForm.BottomLeft.Items.Add(ChooseKtype);

            GraspButton AllChoose = new GraspButton();
            AllChoose.Text = "全选";
            AllChoose.Name = "AllChoose";
            AllChoose.Click += new EventHandler(DoAllChoose);
            MainForm.Controls.Add(AllChoose);
            MainForm.BottomLeft.Items.Add(AllChoose);

            GraspButton Reverse = new GraspButton();
            Reverse.Text = "反选";
            Reverse.Name = "Reverse";
            Reverse.Click += new EventHandler(DoReverse);
            MainForm.Controls.Add(Reverse);
            MainForm.BottomLeft.Items.Add(Reverse);

            GraspButton Updata = new GraspButton();
            Updata.Text = "同步";
            Updata.Name = "Updata";
            Updata.Click += new EventHandler(DoUpdata);
            MainForm.Controls.Add(Updata);
            MainForm.BottomLeft.Items.Add(Updata);




            MainForm.Grid.BeforeDataBind += new EventHandler(DoBeforeBind);
            MainForm.Grid.Loaded += new RoutedEventHandler(DoLoaded);

        }
        #endregion
    }
}
