/*
 * Lists goods together with a per-business-unit custom code and lets the user copy or change those
 * codes for one unit. Choosing a unit in the selector stores its id and full name in PageParams
 * and reloads the grid. The Loaded, lost-focus, copy and update handlers all read that shared
 * PageParams state back. Modify and a row double-click both open the code dialog. After a
 * successful update the grid reloads with the type id kept in FParentType.
 */
using SelneFen.Other;
using System;
using System.Collections;
using System.Collections.Generic;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using CarpaClient;
using CarpaServer.Other.Proxy;
using GraspControls;
using CarpaClient.Common;
using CarpaClientScheme.Report;
using Carpa.Collections;
using CarpaServer.Common;
using CarpaServer.Common.Proxy;

namespace CarpaClient.Other
{
    public class GoodsMultiCodeManageList : ReportPage<GoodsMultiCodeManageListServiceProxy>
    {
        /// <summary>
        /// Type id last passed to LoadBrGridData. It starts as "00000" and is reused when the grid
        /// reloads after an update.
        /// </summary>
        string FParentType;

        public override void Initialize()
        {
            base.Initialize();
            this.MainForm.ConfigID = 484;
            FParentType = "00000";
        }

        protected override IList<Column> AppendGridColumns()
        {
            var result = new List<Column>();
            result.Add(HHColumn.PtypeColumn("pusercode,pfullname", "", "ptypeid", true, true, "*@#$%8"));
            // Text column bound to the UserCode1 field, aligned left.
            result.Add(HHColumn.TextColumn("自定义编号", "UserCode1", true, false, System.Windows.HorizontalAlignment.Left, 0));           
            return result;

        }

        protected override void InitPage()
        {
            string info = string.Empty;

            HSpacer spacer = new HSpacer();
            spacer.Width = 10;
            // Inserting at index 0 places the spacer ahead of the items already in the first-left
            // bar.
            this.MainForm.FirstLeft.Items.Insert(0, spacer);

            info = "商品多套编号设置列表";
            base.Form.Title = info;
            this.MainForm.PageTitle.Text = info;
            this.MainForm.BaseInfoTreeView.IsVisible = false;

            GraspXWSelectorEdit btypeEdit = new GraspXWSelectorEdit();
            btypeEdit.Name = "btypename";
            btypeEdit.TypeName = "btype";
            btypeEdit.DataField = "btypeid";
            btypeEdit.DisplayField = "bfullname";
            btypeEdit.Label = "单位全名";
            btypeEdit.Width = 150;
            btypeEdit.ModeName = "btypenoadd";
            // Change drives unit selection and grid loading. LostFocus only puts the stored name
            // back when the text has been cleared.
            btypeEdit.Change += DoBtypeClick;
            btypeEdit.LostFocus += DoBtypeLostFocus;
            MainForm.Controls.Add(btypeEdit);

            this.MainForm.ThirdLeft.Items.Add(btypeEdit);

            Button btype = new Button();
            btype.Text = "复制";
            btype.Name = "copybtype";
            btype.Click += DoCopyCode;
            MainForm.Controls.Add(btype);
            this.MainForm.BottomLeft.Items.Add(btype);
            Button btypeUpdate = new Button();
            btypeUpdate.Text = "修改";
            btypeUpdate.Name = "UpdateBtype";
            btypeUpdate.Click += DoUpPtyeCode;
            MainForm.Controls.Add(btypeUpdate);
            this.MainForm.BottomLeft.Items.Add(btypeUpdate);

            // A double-click goes through the same UpdateCode path as the Modify button.
            this.MainForm.Grid.RowDoubleClick += new EventHandler(OnDbGridClick);
            this.MainForm.BaseInfoTreeView.TypeName = "ptype";
            this.MainForm.Grid.ParentIdParam = "parid";
            this.MainForm.Grid.TypeIdField = "ptypeid";
            this.MainForm.Grid.ShowFooter = false;

            // Loaded fills the selector from PageParams, so a page opened with btypeid and
            // bfullname already set shows that unit.
            this.MainForm.Loaded += DoLoeded;
        }

        private void DoLoeded(object sender,EventArgs e)
        {
           // Only an empty selector is filled, so text already present is kept.
           if (this.MainForm.FindControl<GraspXWSelectorEdit>("btypename").Text == string.Empty)
           {
               this.MainForm.FindControl<GraspXWSelectorEdit>("btypename").Value = this.PageParams.GetValue<string>("btypeid");
               this.MainForm.FindControl<GraspXWSelectorEdit>("btypename").Text = this.PageParams.GetValue<string>("bfullname");
           }
        }

        private void DoBtypeLostFocus(object sender, EventArgs e)
        {
            // Clearing the text and leaving the field restores the last stored name, or an empty
            // string if none is stored. The selector's Value is not touched.
            if (this.MainForm.FindControl<GraspXWSelectorEdit>("btypename").Text == string.Empty)
            {
                this.MainForm.FindControl<GraspXWSelectorEdit>("btypename").Text = this.PageParams.GetValue<string>("bfullname",string.Empty);
            }
        }

        //注册的权限
        public override int Limit()
        {
            return 387;
        }

        //注册的权限类型
        public override OperatorLimit LimitType()
        {
            return OperatorLimit.QUERY;
        }

        public override string HelpFileName()
        {
            return "商品多套编号设置";
        }


        internal void DoBtypeClick(object sender, EventArgs e)
        {
            // The id is written to PageParams before any check, so even an empty choice overwrites
            // the stored btypeid.
            var sBtypeId = MainForm.GetControl<GraspXWSelectorEdit>("btypename").Value.ToString();
            PageParams["btypeid"] = sBtypeId ;
            // If the text is empty or differs from the stored name, and no id was chosen, the old
            // name is put back and nothing reloads. For example, typed text that matches no unit
            // gives an empty Value, and the text reverts to the previous name.
            if (MainForm.GetControl<GraspXWSelectorEdit>("btypename").Text == ""
                || MainForm.GetControl<GraspXWSelectorEdit>("btypename").Text !=  PageParams.GetValue<string>("bfullname", string.Empty))
            {
                if (sBtypeId == string.Empty)
                {
                    MainForm.GetControl<GraspXWSelectorEdit>("btypename").Text = PageParams.GetValue<string>("bfullname", string.Empty);
                    return;
                }
            }
            // The full name comes from the base-info cache by id and becomes the new bfullname
            // that later comparisons and LostFocus use.
            PageParams["bfullname"] = AppUtilsClient.GetBaseInfoCacheKeyValue("btype", sBtypeId, "bfullname").ToString();
            // The grid reloads only for a non-empty id other than "00000", the same value used
            // elsewhere as the default type id.
            if (sBtypeId != string.Empty && sBtypeId != "00000")
            {
                LoadBrGridData("");
            }
        }

        private void LoadBrGridData(string typeid)
        {
            // An empty type id becomes "00000", so FParentType is never empty after a load.
            if (typeid == string.Empty)
            {
                typeid = "00000";
            }
            PageParams["btypeid"] = PageParams.GetValue<string>("btypeid");
            PageParams["gptypeid"] = PageParams.GetValue<string>("gptypeid");       
            // A missing or empty gptypeid also falls back to "00000".
            if (string.IsNullOrEmpty(PageParams.GetValue<string>("gptypeid")))
            {
                PageParams["gptypeid"] = "00000";
            }
            // Fixed query parameters: an empty usercode, mode "SL" and the current operator id.
            PageParams["usercode"] = string.Empty;
            PageParams["mode"] = "SL";
            PageParams["operatorid"] = UserInfo.UserID;
            // The page and row are captured before the refresh, so the callback can reselect the
            // same row position on the same page.
            var iPageNumber = MainForm.Grid.Pager.PageIndex;    //获得当前页
            var iRowIndex = MainForm.Grid.SelectedRowIndex;     //获得当前行

            var xwgGrid = MainForm.FindControl<XWGrid>("Grid");
            xwgGrid.Pager.RefreshPage(PageParams, iPageNumber, () =>
            {
               MainForm.Grid.SelectedRowIndex = iRowIndex;   
            });

            // Recording the type id lets UpdateCode reload the same view later.
            FParentType = typeid;
        }

        internal void DoCopyCode(object sender, EventArgs e)
        {
            // If CheckGridRow returns false, no dialog opens.
            if (!AppUtilsClient.CheckGridRow(MainForm.Grid))
            {
                return;
            }

            UIUtils.CheckError(PageParams.GetValue<string>("btypeid") == string.Empty, "请选择一个客户！");
            IHashObject param = new HashObject();
            // Only the stored unit id goes to the copy dialog, under the oldBtypeId key.
            param["oldBtypeId"] = PageParams.GetValue<string>("btypeid");
            GoodsMultiCodeCopyAction pcs = new GoodsMultiCodeCopyAction();
            pcs.PageParams  = param;
            pcs.ExecuteModal();
        }

        //修改
        internal void DoUpPtyeCode(object sender, EventArgs e)
        {
            UpdateCode();
        }

        private void UpdateCode()
        {
            if (!AppUtilsClient.CheckGridRow(MainForm.Grid))
            {
                return;
            }

            string sBtypeId = PageParams.GetValue<string>("btypeid");      //获得往来单位ID
            // With no unit stored, the update returns without any message, unlike the copy path.
            if (sBtypeId == string.Empty)
            {
                return;
            }

            // bfullname and btypeid are added to the selected row data before it becomes the
            // dialog's PageParams.
            IHashObject obj = MainForm.Grid.SelectedRowData;
            obj["bfullname"] = (MainForm.FindControl("btypename") as GraspXWSelectorEdit).Text;      //名称
            obj["btypeid"] = sBtypeId;

            GoodsMultiCodeSetAction gcs = new GoodsMultiCodeSetAction();
            gcs.PageParams = obj;
            // The OK handler is attached before the modal opens. It reads the new code from the
            // dialog's PageParams key sUserCodeNew and sends it with mode "U".
            gcs.Form.Ok += (sender1, e1) =>
            {
                IHashObject param = new HashObject();
                param["btypeid"] = sBtypeId;                                //往来单位ID
                param["ptypeid"] = obj.GetValue<string>("ptypeid");         //商品ID
                param["newcode"] = gcs.PageParams.GetValue<string>("sUserCodeNew");       //新的编号
                param["mode"] = "U";                                        //更新方式
                param["operatorid"] = UserInfo.UserID;                      //操作员

                // The grid reloads only when the service reports true, using FParentType so the
                // last loaded type stays in view.
                Service.UpdatePcode(param, delegate(bool result)
                {
                    if (result)
                    {
                        LoadBrGridData(FParentType);
                    }
                });
            };
            gcs.ExecuteModal();   
        }
        
        //双击表格
        internal void OnDbGridClick(object sender, EventArgs e)
        {
            UpdateCode();
        }
    }
}
