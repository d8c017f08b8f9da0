/*
 * Manages per-customer product codes: picking a customer in the "btypename" selector loads a grid
 * of products with their custom codes, browsable through a product category tree. Handlers share
 * state through PageParams ("btypeid", "bfullname", "ptypeid", "parid", "mode") and through
 * FParentType. "BtypeChangeFlag" decides whether LoadBrGridData reloads from the root or refreshes
 * the current page and keeps the selected row. Double-clicking a row that has children drills into
 * it; any other double-click, and the Modify button, open GoodsMultiCodeSetAction and, on its OK,
 * send the new code to UpdatePcode and reload. Copy and List open their own pages for the current
 * customer.
 */
using SelneFen.Other;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows;
using Carpa;
using Carpa.Collections;
using Carpa.Net;
using Galbenia.Windows;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using Galbenia.Windows.Common;
using GraspControls;
using CarpaClient.Report;
using CarpaClientScheme.Report;
using CarpaServer.Other.Proxy;
using CarpaClient.Common;
using CarpaServer.Common.Proxy;
using CarpaClient;
using CarpaClient.Common;

namespace CarpaClient.Other
{
    /// <summary>
    /// 商品多套编号管理
    /// </summary>
    public class GoodsMultiCodeManage : ReportPage<GoodsMultiCodeManageServiceProxy>
    {
        /// <summary>
        /// Category id of the last same-customer reload; set to root "00000" in Initialize and
        /// passed back to LoadBrGridData after a successful code update.
        /// </summary>
        string FParentType;

        /// <summary>
        /// 初始化页面
        /// </summary>
        public override void Initialize()
        {
            base.Initialize();
            this.MainForm.ConfigID = 484;
            FParentType = "00000";
        }

        protected override IList<Column> AppendGridColumns()
        {
            IList<Column> list = new List<Column>();
            list.Add(HHColumn.PtypeColumn("pusercode,pfullname", string.Empty, "ptypeid", true, true, "*@#$%8", false));
            list.Add(HHColumn.TextColumn("自定义编号", "UserCode1", true, false, HorizontalAlignment.Left));
            list.Add(HHColumn.TextColumn("sonnum", "sonnum", false, true, HorizontalAlignment.Left));
            return list;
        }

        /// <summary>
        /// 页面初始化
        /// </summary>
        protected override void InitPage()
        {
            string sTitle = string.Empty;
            sTitle = "商品多套编号设置";

            #region 页面打开添加左边留空

            // Inserted at index 0 so the spacer sits before every other FirstLeft item.
            HSpacer spacer = new HSpacer();
            spacer.Width = 10;
            this.MainForm.FirstLeft.Items.Insert(0, spacer);

            #endregion

            Form.Title = sTitle;
            this.MainForm.PageTitle.Text = sTitle;

            #region 单位控件
            //不显示普通库存树
            this.MainForm.BaseInfoTreeView.IsVisible = false;
            //单位控件
            GraspXWSelectorEdit XWBtypeNameSelector = new GraspXWSelectorEdit();
            // The handlers look this selector up by the name "btypename"; its Change event drives
            // all grid loading through DoBtypeClick.
            XWBtypeNameSelector.Name = "btypename";
            XWBtypeNameSelector.TypeName = "btype";
            XWBtypeNameSelector.DataField = "btypeid";
            XWBtypeNameSelector.DisplayField = "bfullname";
            XWBtypeNameSelector.Label = "单位全名";
            XWBtypeNameSelector.Width = 150;
            XWBtypeNameSelector.ModeName = "btypenoadd";
            XWBtypeNameSelector.Change += DoBtypeClick;
            this.Form.Controls.Add(XWBtypeNameSelector);
            this.MainForm.ThirdLeft.Items.Add(XWBtypeNameSelector);
            #endregion

            #region 列表按钮

            // Each bottom button is added both to the form's controls and to the BottomLeft bar,
            // then wired to its handler.
            Button ListBtn = new Button();
            ListBtn.Text = "列表";
            ListBtn.Name = "btypeList";
            this.Form.Controls.Add(ListBtn);
            this.MainForm.BottomLeft.Items.Add(ListBtn);
            ListBtn.Click += DoList;

            #endregion

            #region 复制按钮

            Button CopyBtn = new Button();
            CopyBtn.Text = "复制";
            CopyBtn.Name = "copybtype";
            this.Form.Controls.Add(CopyBtn);
            this.MainForm.BottomLeft.Items.Add(CopyBtn);
            CopyBtn.Click += DoCopyCode;

            #endregion

            #region 修改按钮
            Button UpdateBtn = new Button();
            UpdateBtn.Text = "修改";
            UpdateBtn.Name = "UpdateBtype";
            this.Form.Controls.Add(UpdateBtn);
            this.MainForm.BottomLeft.Items.Add(UpdateBtn);
            UpdateBtn.Click += DoUpPtyeCode;

            #endregion

            Grid.RowDoubleClick += OnDbGridClick;
            MainForm.Close.Click += DoGoBack;//返回按钮

            #region 设置左边树

            //左边树
            MainForm.BaseInfoTreeView.TypeName = "ptype";
            // The grid's tree navigation reads the "parid" page parameter, which OnDbGridClick and
            // LoadBrGridData set before refreshing.
            MainForm.Grid.ParentIdParam = "parid";
            MainForm.Grid.TypeIdField = "ptypeid";
            this.MainForm.Grid.ShowFooter = false;

            #endregion

            #region 添加返回按钮

            ReportCommon.ForBack(MainForm, false, string.Empty, string.Empty);

            #endregion
        }

        public override int Limit()
        {
            return 387;
        }

        public override OperatorLimit LimitType()
        {
            return OperatorLimit.New;
        }

        /// <summary>
        /// 供应商点击事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        internal void DoBtypeClick(object sender, EventArgs e)
        {
            #region 单位查找改变事件
            string id = MainForm.GetControl<GraspXWSelectorEdit>("btypename").Value.ToString();

            // Reverts only when the selection has no id: if the text is empty or differs from the
            // stored "bfullname" while the id is empty, the stored customer name and id are put
            // back and nothing reloads.
            if (MainForm.GetControl<GraspXWSelectorEdit>("btypename").Text == "" ||
                MainForm.GetControl<GraspXWSelectorEdit>("btypename").Text != PageParams.GetValue<string>("bfullname", string.Empty))
            {
                if (id == string.Empty)
                {
                    MainForm.GetControl<GraspXWSelectorEdit>("btypename").Text = PageParams.GetValue<string>("bfullname", string.Empty);
                    MainForm.GetControl<GraspXWSelectorEdit>("btypename").Value = PageParams.GetValue<string>("btypeid", string.Empty);
                    return;
                }
            }

            // The flag makes the next LoadBrGridData reload from the category root instead of
            // refreshing the current page.
            PageParams["BtypeChangeFlag"] = true;
            PageParams["btypeid"] = id;
            PageParams["bfullname"] = AppUtilsClient.GetBaseInfoCacheKeyValue("btype", id, "bfullname").ToString();

            // An empty id or the root id "00000" updates the parameters without loading the grid;
            // any other id, such as "00012", loads with an empty typeid, which becomes "00000".
            if (id != string.Empty && id != "00000")
            {
                LoadBrGridData("");
            }
            #endregion
        }

        private void LoadBrGridData(string typeid)
        {
            #region 左边树
            // The tree is shown only when it is hidden and SysCon.DirBoard is set. The widths are
            // read before showing it, and the grid shrinks by both; e.g. grid 1000, tree 200,
            // spacer 20 gives a 780-wide grid, after which the spacer is set to 20.
            if (!MainForm.BaseInfoTreeView.IsVisible && SysCon.DirBoard)
            {
                double treeViewWidth = MainForm.BaseInfoTreeView.Width;
                double gridWidth = MainForm.Grid.Width;
                double spacerWidth = MainForm.BaseInfoTreeSpacer.Width;
                MainForm.BaseInfoTreeView.IsVisible = true;
                MainForm.BaseInfoTreeSpacer.IsVisible = true;
                MainForm.Grid.Width = MainForm.BaseInfoTreeView.IsVisible ? gridWidth - treeViewWidth - spacerWidth : gridWidth;
                MainForm.BaseInfoTreeView.Height = MainForm.Grid.Height;
                MainForm.BaseInfoTreeSpacer.Width = 20;
                MainForm.BaseInfoTreeView.Refresh();
            }
            #endregion

            #region 赋值
            if (typeid == string.Empty)
            {
                typeid = "00000";
            }

            PageParams["btypeid"] = PageParams.GetValue<string>("btypeid");

            PageParams["ptypeid"] = typeid == string.Empty ? FParentType : typeid;

            if (string.IsNullOrEmpty(PageParams.GetValue<string>("ptypeid")))
            {
                PageParams["ptypeid"] = "00000";
            }
            // "mode" selects the service query: "S" for browsing here and in OnDbGridClick, "U"
            // for a code update, "SL" for the list page.
            PageParams["usercode"] = string.Empty;
            PageParams["mode"] = "S";
            PageParams["operatorid"] = UserInfo.UserID;
            #endregion

            // After a customer change the grid reloads from "parid" equal to "ptypeid" (the root
            // on that path) and the flag is cleared, so later reloads take the else branch.
            if (PageParams.GetValue<bool>("BtypeChangeFlag", false))
            {
                PageParams["parid"] = PageParams["ptypeid"];
                this.MainForm.Grid.Pager.Refresh(PageParams);

                PageParams["BtypeChangeFlag"] = false;
            }
            else
            {
                // Page index and selected row are captured before RefreshPage, and the callback
                // restores the row once the page reloads, so editing a code keeps the user's
                // place.
                int index = this.MainForm.Grid.Pager.PageIndex;
                int ji = this.MainForm.Grid.SelectedRowIndex;
                this.MainForm.FindControl<XWGrid>("Grid").Pager.RefreshPage(PageParams, index, CallBack);
                void CallBack()
                {
                    this.MainForm.Grid.SelectedRowIndex = ji;
                }
                FParentType = typeid;
            }
        }

        internal void DoBeforDataBind(object sender, EventArgs e)
        {
            // The category tree shows, per SysCon.DirBoard, only when "cmode" is "N", the grid has
            // rows and the first row has a "ptypeid"; in every other case it and its spacer are
            // hidden.
            if (PageParams.GetValue<string>("cmode") == "N" && this.MainForm.Grid.RecordCount > 0 && !string.IsNullOrEmpty(this.MainForm.Grid.GetRowData(0).GetValue<string>("ptypeid")))
            {
                this.MainForm.BaseInfoTreeView.IsVisible = SysCon.DirBoard;
                this.MainForm.BaseInfoTreeSpacer.IsVisible = SysCon.DirBoard;
            }
            else
            {
                this.MainForm.BaseInfoTreeView.IsVisible = false;
                this.MainForm.BaseInfoTreeSpacer.IsVisible = false;
            }
        }

        internal void DoCopyCode(object sender, EventArgs e)
        {
            // The copy page receives only the current customer id, as "oldBtypeId".
            if (!AppUtilsClient.CheckGridRow(MainForm.Grid)) { return; }
            UIUtils.CheckError(PageParams.GetValue<string>("btypeid") == string.Empty, "请选择一个客户！");
            IHashObject obj = new HashObject();
            obj["oldBtypeId"] = PageParams.GetValue<string>("btypeid"); //旧的客户ID
            GoodsMultiCodeCopyAction gcca = new GoodsMultiCodeCopyAction();
            gcca.PageParams = obj;
            gcca.ExecuteModal();
        }
        internal void DoUpPtyeCode(object sender, EventArgs e)
        {
            UpdateCode();
        }

        private void UpdateCode()
        {
            // Needs both a selected row and a customer, and returns quietly if either is missing.
            if (!AppUtilsClient.CheckGridRow(MainForm.Grid)) { return; } //检查是否有行选中

            string btypeid = PageParams.GetValue<string>("btypeid");

            if (btypeid == string.Empty)
            {
                return;
            }

            // The object from SelectedRowData gets the customer name and id added, and is then
            // passed as the edit dialog's page parameters.
            IHashObject ptype = MainForm.Grid.SelectedRowData;
            ptype["bfullname"] = (FindControl("btypename") as GraspXWSelectorEdit).Text;
            ptype["btypeid"] = btypeid;
            GoodsMultiCodeSetAction gcs = new GoodsMultiCodeSetAction();
            gcs.PageParams = ptype;
            // The Ok handler is attached before ExecuteModal. It reads the new code from the
            // dialog's "sUserCodeNew" parameter, and a successful update reloads with FParentType
            // on the page-keeping branch.
            gcs.Form.Ok += new EventHandler<CancelEventArgs>((sender1, e1) =>
            {
                IHashObject p = new HashObject();

                p["btypeid"] = btypeid;
                p["ptypeid"] = ptype.GetValue<string>("ptypeid"); //商品id
                p["newcode"] = gcs.PageParams.GetValue<string>("sUserCodeNew"); //新的编号
                p["mode"] = "U";
                p["operatorid"] = UserInfo.UserID;

                this.Service.UpdatePcode(p, result =>
                {
                    if (result)
                    {
                        LoadBrGridData(FParentType);
                    }
                });
            });
            gcs.ExecuteModal();
        }

        internal void OnDbGridClick(object sender, EventArgs e)
        {
            IHashObject h = MainForm.Grid.SelectedRowData; //为了得到行中sun的值
            if (h == null) { return; }
            // A non-zero "sonnum" marks a category with children: the grid reloads with "parid"
            // set to that row's "ptypeid". Rows without children open code editing instead.
            if (h.GetValue<int>("sonnum", 0) != 0)
            {
                PageParams["mode"] = "S";
                PageParams["operatorid"] = UserInfo.UserID;
                PageParams["parid"] = h["ptypeid"].ToString();

                MainForm.Grid.Pager.Refresh(PageParams);
            }
            else
            {
                UpdateCode();
            }
        }

        /// <summary>
        /// 列表
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">e</param>
        internal void DoList(object sender, EventArgs e)
        {
            // Needs a customer and a selected row. The list page gets cloned parameters with
            // "cmode" "L", "mode" "SL" and the root category.
            if (string.IsNullOrEmpty(PageParams.GetValue<string>("btypeid"))) { return; };
            if (!AppUtilsClient.CheckGridRow(MainForm.Grid)) { return; } //检查是否有行选中
            //打开新页面
            GoodsMultiCodeManageList pa = new GoodsMultiCodeManageList();
            PageParams["bfullname"] = (MainForm.FindControl<GraspXWSelectorEdit>("btypename") as EditBase).Text;
            pa.PageParams = PageParams.Clone();
            pa.PageParams["cmode"] = "L";  //区分列表的处理
            pa.PageParams["mode"] = "SL";  //区分列表的处理
            pa.PageParams["ptypeid"] = "00000";
            pa.ExecuteMDI();
        }

        #region 退回按钮方法
        /// <summary>
        /// 退回按钮方法
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        internal void DoGoBack(object sender, EventArgs e)
        {
            IHashObject hashobj = MainForm.Grid.SelectedRowData; //为了得到行中sun的值
            // Category ids grow in 5-character steps. An id of length 5 returns "parid" and
            // "sztypeid" to root "00000"; a longer one drops its last 5 characters, e.g.
            // "0000100003" becomes "00001". With no selected row the id is empty and nothing
            // changes.
            string ptypeidString = (hashobj == null) ? string.Empty : hashobj[GetBasicInformation.GetBaseTypeId("P")].ToString();

            if (ptypeidString.Length == 5)//如果是根结点的话那么直接返回根结点
            {
                PageParams["parid"] = PageParams["sztypeid"] = "00000";

            }
            else if (ptypeidString.Length > 5) //如果不是根结点，那么说明需要得到当前结点的父结点，然后去查询父节点的子结点
            {
                PageParams["parid"] = PageParams["sztypeid"] = ptypeidString.Substring(0, ptypeidString.Length - 5);
            }
        }

        private void IsShowGobackButton(bool isShow)
        {
            this.MainForm.FindControl<Button>("Close").Text = isShow ? "返回(C)" : "关闭(C)";
        }
        #endregion
    }
}
