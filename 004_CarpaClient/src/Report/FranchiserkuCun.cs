/*
 * Builds a franchise-store stock report that shows product rows either as a category tree or as a
 * flat list, chosen by the "treeOrList" page parameter. InitPage adds the header labels, a row
 * filter and, in tree mode only, the query, list, price-mode and auxiliary-quantity buttons, then
 * hooks DoBeforeBind and DoAfterReset onto the grid. Before each bind, DoBeforeBind fills the
 * header labels, adds the auxiliary-quantity column and applies price permissions through
 * DoCostLimit. The chosen price mode lives in nPubPrice and in the "PriceValue" and "pricemode"
 * parameters, and it drives the price column caption. The list button opens a second instance of
 * this page in list mode with a copy of the current parameters.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using Galbenia.Windows.Controls;
using CarpaClientScheme.Report;
using CarpaServer.Proxy;
using CarpaServer.Common.Proxy;
using CarpaClient.Common;
using CarpaClient.Common;
using CarpaClient;
using Galbenia.Windows.Common;
using GraspControls.Tc;
using CarpaClient.Other;
using CarpaClient.Tc;
using CarpaClientScheme.Input;
using Carpa.Collections;

namespace CarpaClient.Report
{
    /// <summary>
    /// 加盟店库存表
    /// </summary>
    public class FranchiserkuCun : ReportPage<FranchiserkuCunServiceProxy>
    {
        public bool IsList
        {
            // A page without a "treeOrList" parameter defaults to Tree, so only pages opened from
            // DoShowList run in list mode.
            get { return PageParams.GetValue<TreeOrList>("treeOrList", TreeOrList.Tree) == TreeOrList.List; }
        }

        /// <summary>
        /// Holds the price mode picked in DoGetPrice (1 to 5); 0 means none has been picked, which
        /// hides the price column in tree mode when per-user price control is on.
        /// </summary>
        public int nPubPrice { get; set; }

        public override void Initialize()
        {
            base.Initialize();
            MainForm.Grid.ConfigID = 1217;
        }

        public override int Limit()
        {
            return 538;
        }

        protected override System.Collections.Generic.IList<Column> AppendGridColumns()
        {
            // Set before the columns are built, because the price-column choice below depends on
            // the same mode.
            MainAction.isTree = !IsList;
           
            IList<Column> columns = new List<Column>();
            var column = HHColumn.PtypeColumn("pusercode,pfullname,basebarcode,unit2", "商品编号,商品全名,条码,辅助单位", "ptypeid", true, true, "*@#$%8", false);
            columns.Add(column);

            var column4 = HHColumn.QtyColumn("库存数量", "qty", true, true);
            columns.Add(column4);

            var column4s = HHColumn.TextColumn("辅助数量", "unitqty", true, true, HorizontalAlignment.Left, 0);
            columns.Add(column4s);

            // In list mode the price column is always added; in tree mode it is left out only when
            // per-user price control is on and no price mode has been picked yet.
            Column column3 = HHColumn.PriceColumn("预设售价1", "price", true, true);
            if (!IsList)
            {
                if (SysCon.SysConUserPrice)
                {
                    if (nPubPrice != 0) columns.Add(column3);
                }else
                    columns.Add(column3);
            }
            else
            {
                columns.Add(column3);
            }
                // The reference amount is computed per row as price*qty, e.g. price 12.5 and qty 4
                // give 50; it is added in every mode, even when the price column is left out.
                columns.Add(HHColumn.ExpressionNumberColumn("参考金额", "P2", "price*qty", DitDefInfo.DitTotal, "total", true, true, true, HorizontalAlignment.Right));
            return columns;
        }

        /// <summary>
        /// 加载之前
        /// </summary>
        internal void DoBeforeBind(object sender, EventArgs e)
        {
            IsShowTree();

            // An empty store id or "00000" hides the update-time label; any other id fetches that
            // store's update date from the service.
            if (PageParams.GetValue<string>("mdtypeid","")=="" ||PageParams.GetValue<string>("mdtypeid","")== "00000")
            {
                MainForm.FindControl<TextLabel>("Date").IsVisible = false;
            }
            else
            {
                MainForm.FindControl<TextLabel>("Date").IsVisible = true;
                MainForm.FindControl<TextLabel>("Date").Text = Service.GetUpdateDate(PageParams.GetValue<string>("mdtypeid",""));
            }

            ((LabelBase)MainForm.FindControl<TextLabel>("Ptype")).Text = PageParams.GetValue<string>("pfullname");
            ((LabelBase)MainForm.FindControl<TextLabel>("Rtype")).Text = PageParams.GetValue<string>("rfullname");
            ((LabelBase)MainForm.FindControl<TextLabel>("Stores")).Text = PageParams.GetValue<string>("mdtypeid", "") == "" ? "全部加盟店" : PageParams.GetValue<string>("mdfullname");

            //辅助数量小数位数
            int nDecUnitQty = PageParams.GetValue<int>("UnitMode", -1) == -1 ? 0 : 1;

            // UnitMode -1 means no unit mode has been chosen and gives 0 decimals; any other mode
            // gives 1 decimal, e.g. UnitMode 2 shows the auxiliary quantity with one decimal
            // place.
            ReportCommon.NewAddUnitQtyColumn(sender, "unitqty", "qty", PageParams.GetValue<int>("UnitMode", -1), nDecUnitQty);

            // Runs after the columns are in place so the permission handling applies to this
            // bind's columns.
            DoCostLimit();
        }

        /// <summary>
        /// 进价权限
        /// </summary>
        internal void DoCostLimit()
        {
            // Runs only when the user lacks browse right on limit 403; the two branches pass the
            // same column names "P2" and "price" with "total", but in a different argument shape
            // when pricemode is 5.
            if (!LimitUtils.Limit(403, OperatorLimit.Browse))
            {
                //价格和参考金额。没有实际操作权限将不显示
                if (PageParams.GetValue<int>("pricemode") != 5)
                {
                    var operations = new List<string>();
                    operations.Add("P2");
                    operations.Add("price");
                    ReportCommon.ReplaceMack(MainForm.Grid, operations, "total");
                }
                else
                {
                    var operations = new List<string>();
                    ReportCommon.ReplaceMack(MainForm.Grid, operations, "total", "P2", "price");
                }
            }
        }

        internal void DoShowList(object sender, EventArgs e)
        {
            // A selected row is required, because its ptypeid seeds the list dialog.
            if (!CarpaClient.AppUtilsClient.CheckGridRow(MainForm.Grid, -1)) return;

            var action = new GetListStyleAction();
            var data = MainForm.Grid.SelectedRowData;
            action.PageParams["ptypeid"] = data["ptypeid"].ToString();
            // The product name is read from the cached base info by the row's ptypeid, not from
            // the grid row.
            action.PageParams["fullname"] = AppUtilsClient.GetBaseInfoCacheKeyValue("ptype", data["ptypeid"].ToString(), "pfullname");
            action.ExecuteModal();
            action.Form.Ok += (sender1, e1) =>
            {
                var index = action.Form.ListStyle.SelectedIndex;
                // Index 1 lists the selected row's own category; a row with sonnum 0 or less has
                // no children, so the dialog is closed and an error is raised.
                if (data.GetValue<int>("sonnum") <= 0 && index == 1)
                {
                    action.Form.Close();
                    UIUtils.CheckError(true, "只能对一类商品进行列表!");
                }
                // A fresh page gets a copy of every current parameter, so the filter, price mode
                // and unit mode carry over to the list.
                var newaction = new FranchiserkuCun();
                PageParams.CopyTo(newaction.PageParams);
                newaction.PageParams["treeOrList"] = TreeOrList.List;
                newaction.PageParams["cmode"] = "L";
                // Index 0 lists from the current search root ("serachid"), while index 1 lists
                // from the selected row's product.
                newaction.PageParams["ptypeid"] = index == 0 ? PageParams.GetValue<string>("serachid") : data["ptypeid"];
                if (index == 0)
                {
                    // An empty search root is labelled "all products" instead of a looked-up name.
                    newaction.PageParams["pfullname"] = PageParams.GetValue<string>("serachid") == string.Empty ? "全部商品" : (object)AppUtilsClient.GetBaseInfoCacheKeyValue("ptype", PageParams.GetValue<string>("serachid"), "pfullname");
                }
                else
                {
                    newaction.PageParams["pfullname"] = AppUtilsClient.GetBaseInfoCacheKeyValue("ptype", data["ptypeid"].ToString(), "pfullname");
                }
                // Opened as a separate MDI window, so this tree page stays open.
                newaction.ExecuteMDI();
            };




        }

        #region 预设售价或进价
        internal void DoGetPrice(object sender, EventArgs e)
        {
            // Quietly returns when the grid has no selected row, before the permission check can
            // raise an error.
            if (((XWGrid)MainForm.FindControl<XWGrid>("Grid")).SelectedRowData == null) return;
            // With per-user price control on, the price mode cannot be changed until one has been
            // set.
            UIUtils.CheckError(SysCon.SysConUserPrice && nPubPrice == 0, "没有相应的价格字段权限！");
            if (!CarpaClient.AppUtilsClient.CheckGridRow(MainForm.Grid, -1)) return;

            UnitQtyModeAction UnitQtyAction = new UnitQtyModeAction();
            // The same dialog serves price and unit choices; "P" selects price mode and is seeded
            // with the current nPubPrice.
            UnitQtyAction.PageParams["cmode"] = "P";
            UnitQtyAction.PageParams["Deal_TYPE"] = "DEAL_PkuCunList_Ptype";
            UnitQtyAction.PageParams["PriceValue"] = nPubPrice;
            UnitQtyAction.ExecuteModal();
            UnitQtyAction.Form.Ok += (sender1, e1) =>
            {
                // The result is written to nPubPrice, "PriceValue" and "pricemode" so the column
                // rules, the next query and the caption all agree; e.g. choosing 3 sets the
                // caption to preset sale price 3.
                nPubPrice = UnitQtyAction.PageParams.GetValue<int>("PriceValue");
                PageParams["PriceValue"] = nPubPrice;
                PageParams["pricemode"] = PageParams["PriceValue"];
                Column column = MainForm.Grid.FindColumn("price");
                // Values outside 1 to 5 leave the caption unchanged; this mapping is repeated in
                // InitPage and DoAfterReset and the three must stay in step.
                switch (PageParams.GetValue<int>("pricemode", 0))
                {
                    case 1:
                        column.Caption = "预设售价1";
                        break;
                    case 2:
                        column.Caption = "预设售价2";
                        break;
                    case 3:
                        column.Caption = "预设售价3";
                        break;
                    case 4:
                        column.Caption = "零售价";
                        break;
                    case 5:
                        column.Caption = "最近折后进价";
                        break;
                }
                ((XWGrid)MainForm.FindControl<XWGrid>("Grid")).Pager.Refresh(PageParams);
            };
        }
        #endregion

        #region 辅助数量单位方式
        internal void DoUnitQty(object sender, EventArgs e)
        {
            if (!CarpaClient.AppUtilsClient.CheckGridRow(MainForm.Grid, -1)) return;

            UnitQtyModeAction UnitQtyAction = new UnitQtyModeAction();
            // "U" mode reuses the dialog for the auxiliary-unit mode, passing and returning it
            // through "PriceValue" and defaulting to -1.
            UnitQtyAction.PageParams["cmode"] = "U";
            UnitQtyAction.PageParams["PriceValue"] = PageParams.GetValue<int>("UnitMode", -1);
            UnitQtyAction.ExecuteModal();
            UnitQtyAction.Form.Ok += (sender1, e1) =>
            {
                PageParams["UnitMode"] = UnitQtyAction.PageParams.GetValue<int>("PriceValue");

                // The selected row and page index are saved first so the refresh reloads the same
                // page and reselects the same row.
                int nol = MainForm.Grid.SelectedRowIndex; int ooo = MainForm.Grid.Pager.PageIndex;
                MainForm.Grid.Pager.RefreshPage(PageParams, ooo, () =>
                {
                    ReportCommon.SelectOldIndex(MainForm.Grid, nol);
                });
            };
        }
        #endregion

        public override void IsShowTree()
        {
            // Hides or shows the tree based on the "ptypeid" field.
            ReportCommon.IsTreeHide(MainForm, "ptypeid");
        }

        #region 查询条件
        internal void DoConditionQuery(object sender, EventArgs e)
        {
            InputSpecialPageAction query = new InputSpecialPageAction();
            InputMode mode = new InputMode();
            // The dialog's input mode carries the LEGAL and MDCZ units and is passed in as the
            // "mode" parameter.
            mode.Units.Add(InputUnit.LEGAL);
            mode.Units.Add(InputUnit.MDCZ);

            query.Form.Mdtype.Label = "加 盟 店";
            query.Form.Mdtype.Mode = GraspSelectorManager.FindSelector(query.Form.Mdtype.TypeName, query.Form.Mdtype.ModeName);
            // Limits the store selector with mentype "1", and the region selector below gets the
            // BILL_NOMAL unit.
            query.Form.Mdtype.Mode.Param["mentype"] = "1";

            query.Form.Rtype.Mode = GraspSelectorManager.FindSelector(query.Form.Rtype.TypeName, query.Form.Rtype.ModeName);
            query.Form.Rtype.Mode.Units.Add(SelectorUnit.BILL_NOMAL);
            query.PageParams["mode"] = mode;
            query.PageParams["type"] = 11;

            // The Ok handler is attached before the modal dialog runs.
            query.Form.Ok += (sender1, e1) =>
            {
                // The dialog's result is copied into this page's parameters, then the tree is
                // reset to its root before the reload.
                query.result.CopyTo(PageParams);
                ReportCommon.RefreshTree(MainForm, true, "", "");

                int nol = MainForm.Grid.SelectedRowIndex; int ooo = MainForm.Grid.Pager.PageIndex;
                MainForm.Grid.Pager.RefreshPage(PageParams, ooo, () =>
                {
                    ReportCommon.SelectOldIndex(MainForm.Grid, nol);
                });
            };

            // Shown only after the handler is attached.
            query.ExecuteModal();
        }
        #endregion

        public override string HelpFileName()
        {
            return "加盟店库存状况表";
        }

        protected override void InitPage()
        {
            // The title, board visibility and print name all follow the tree/list mode.
            Form.Title = IsList ? "加盟店库存状况列表" : "加盟店库存状况表";
            MainAction.isTree = !IsList;
            ReportCommon.IsShowBoard(MainForm, !IsList);
            MainForm.PageTitle.Text = Form.Title;
            MainForm.PrintReport.ReportName = Form.Title;


            // These four labels are named Stores, Ptype, Rtype and Date; DoBeforeBind finds them
            // by those names, so renaming one breaks its update.
            TextLabel storesLabel = new TextLabel();
            storesLabel.Label = "加盟店:";
            storesLabel.Width = 150;
            storesLabel.Name = "Stores";
            MainForm.Controls.Add(storesLabel);
            MainForm.ThirdLeft.Items.Add(storesLabel);

            TextLabel ptypeLabel = new TextLabel();
            ptypeLabel.Label = "商  品:";
            ptypeLabel.Width = 150;
            ptypeLabel.Name = "Ptype";
            MainForm.Controls.Add(ptypeLabel);
            MainForm.ThirdLeft.Items.Add(ptypeLabel);


            TextLabel rtypeLabel = new TextLabel();
            rtypeLabel.Label = "地  区:";
            rtypeLabel.Width = 150;
            rtypeLabel.Name = "Rtype";
            MainForm.Controls.Add(rtypeLabel);
            MainForm.ThirdLeft.Items.Add(rtypeLabel);

            TextLabel dateLabel = new TextLabel();
            dateLabel.Label = "更新时间:";
            dateLabel.Width = 150;
            dateLabel.Name = "Date";
            MainForm.Controls.Add(dateLabel);
            MainForm.ThirdLeft.Items.Add(dateLabel);

            // The filter's selected index equals the item values 0, 1 and 2 because the items are
            // added in that order; 0 shows all rows, 1 hides zero-quantity rows, 2 shows only
            // them.
            DropDownEdit dropDownEdit = new DropDownEdit();
            dropDownEdit.Label = "过滤";
            dropDownEdit.Name = "Filter";
            dropDownEdit.SelectedIndex = 0;
            dropDownEdit.DropDownStyle=DropDownStyle.Simple;
            dropDownEdit.Width = 150;
            dropDownEdit.Change += delegate
            {
                int index = MainForm.FindControl<DropDownEdit>("Filter").SelectedIndex;
                PageParams["filter"] = index;
                // Stores the index in "filter", reloads the grid, then returns focus to the
                // dropdown.
                MainForm.FindControl<XWGrid>("Grid").Pager.Refresh(PageParams, () => { MainForm.FindControl<DropDownEdit>("Filter").Focus(); });
            };
            ListItem item = new ListItem();
            item.Text = "全部显示";
            item.Value = 0;
            dropDownEdit.Items.Add(item);

            ListItem item1 = new ListItem();
            item1.Text = "不显示数量为0的行";
            item1.Value = 1;
            dropDownEdit.Items.Add(item1);


            ListItem item2 = new ListItem();
            item2.Text = "只显示数量为0的行";
            item2.Value = 2;
            dropDownEdit.Items.Add(item2);

            MainForm.Controls.Add(dropDownEdit);
            MainForm.ThirdRight.Items.Add(dropDownEdit);
            // List pages get none of these buttons, so a list cannot be drilled into further or
            // change its price or unit mode.
            if (!IsList)
            {
                Button ConditionQueryButton = new Button();
                ConditionQueryButton.Text = "查询条件";
                ConditionQueryButton.Name = "ConditionQuery";
                ConditionQueryButton.Click += new EventHandler(DoConditionQuery);
                MainForm.Controls.Add(ConditionQueryButton);
                MainForm.BottomLeft.Items.Add(ConditionQueryButton);

                Button ShowListButton = new Button();
                ShowListButton.Text = "列表";
                ShowListButton.Name = "ShowList";
                ShowListButton.Click += new EventHandler(DoShowList);
                MainForm.Controls.Add(ShowListButton);
                MainForm.BottomLeft.Items.Add(ShowListButton);

                Button GetPriceButton = new Button();
                GetPriceButton.Text = "价格方式";
                GetPriceButton.Name = "GetPrice";
                GetPriceButton.Click += new EventHandler(DoGetPrice);
                MainForm.Controls.Add(GetPriceButton);
                MainForm.BottomLeft.Items.Add(GetPriceButton);

                Button UnitQty = new Button();
                UnitQty.Text = "辅助数量";
                UnitQty.Name = "GetUnitQty";
                UnitQty.Click += new EventHandler(DoUnitQty);
                MainForm.Controls.Add(UnitQty);
                MainForm.BottomLeft.Items.Add(UnitQty);

                //查询商品类型的服务的名字
                MainForm.BaseInfoTreeView.TypeName = "ptypenoserver";

                // The tree navigation passes the product id as the parent parameter when moving
                // between category levels.
                MainForm.Grid.ParentIdParam = "ptypeid";
                MainForm.Grid.TypeIdField = "ptypeid";
                ReportCommon.ForBack(MainForm,true, "", "");

            }

            // Sets the initial caption from the inherited pricemode, e.g. a list page opened with
            // pricemode 5 shows the latest discounted purchase price.
            Column priceColumn = MainForm.Grid.FindColumn("price");
            if (priceColumn !=null)
            {
                switch (Convert.ToInt32(PageParams["pricemode"]))
                {
                    case 1:
                        priceColumn.Caption = "预设售价1";
                        break;
                    case 2:
                        priceColumn.Caption = "预设售价2";
                        break;
                    case 3:
                        priceColumn.Caption = "预设售价3";
                        break;
                    case 4:
                        priceColumn.Caption = "零售价";
                        break;
                    case 5:
                        priceColumn.Caption = "最近折后进价";
                        break;
                }
            }

            // The bind and reset handlers are hooked last, after all controls they look up exist.
            MainForm.Grid.BeforeDataBind += new EventHandler(DoBeforeBind);
            MainForm.Grid.AfterReset += new EventHandler(DoAfterReset);

        }


        /// <summary>
        /// Re-applies the pricemode caption after each grid reset, using the same mapping as
        /// InitPage.
        /// </summary>
        internal void DoAfterReset(object sender, EventArgs e)
        {
            Column priceColumn = MainForm.Grid.FindColumn("price");
            if (priceColumn == null) return;
            switch (Convert.ToInt32(PageParams["pricemode"]))
            {
                case 1:
                    priceColumn.Caption = "预设售价1";
                    break;
                case 2:
                    priceColumn.Caption = "预设售价2";
                    break;
                case 3:
                    priceColumn.Caption = "预设售价3";
                    break;
                case 4:
                    priceColumn.Caption = "零售价";
                    break;
                case 5:
                    priceColumn.Caption = "最近折后进价";
                    break;
            }
        }

        /// <summary>
        /// 取权限用户的最高售价
        /// </summary>
        /// <returns></returns>
        public int GetPubPriceByLimit()
        {
            // Loads the current user's price-limit data from the service.
            System.Collections.IList limitData = Service.GetUserPriceLimitData(UserInfo.UserID); //取封顶价权限
            bool PubSysConUserPrice = SysCon.SysConUserPrice;
            int nPubPrice1 = 0;
            //如果有售价1就为售价1，否则为售价2 [权限是分层级的低一层的权限可能不在数据库中]
            if (FunAppc.GetUserPriceLimit(limitData, UserInfo.UserID, "0002", PubSysConUserPrice)) nPubPrice1 = 1;
            //如果没有售价1就取售价2
            else if (FunAppc.GetUserPriceLimit(limitData, UserInfo.UserID, "0003", PubSysConUserPrice)) nPubPrice1 = 2;
            //如果没有售价2就取售价3
            else if (FunAppc.GetUserPriceLimit(limitData, UserInfo.UserID, "0004", PubSysConUserPrice)) nPubPrice1 = 3;
            //如果没有售价3就取零售价
            else if (FunAppc.GetUserPriceLimit(limitData, UserInfo.UserID, "0001", PubSysConUserPrice)) nPubPrice1 = 4;//否则取最近折后进价
            else if (FunAppc.GetUserPriceLimit(limitData, UserInfo.UserID, "0102", PubSysConUserPrice)) nPubPrice1 = 5;
            // Returns 0 when no listed price right is granted.
            return nPubPrice1;
        }
    }
}
