/*
 * Drives a paged, layered grid of product rows with their custom codes for the btype picked on the
 * form. Changing the btype reloads the grid. Double-clicking a row either opens its child layer or
 * triggers the edit button. The buttons open modal edit, copy and filter pages, or delete a row's
 * custom code through the service. A row whose "sonnum" is above zero is a parent node: edit and
 * delete raise an error for it. Form.btypeid mirrors the picked btype and is handed to the copy
 * page.
 */
namespace CarpaClient.Base
{
    #region 自定义商品编码

    using System;
    using System.Collections.Generic;
    using System.Windows;
    using System.Windows.Controls;
    using CarpaClient.Common;
    using CarpaClient.Plug;
    using CarpaClient.PriceProtect;
    using CarpaClient.Utils;
    using CarpaServer.Base.Proxy;
    using Carpa.Collections;
    using Carpa.Net;
    using Galbenia.Windows.Common;
    using Galbenia.Windows.Controls;
    using Galbenia.Windows.Gaml;
    using MessageBox = Galbenia.Windows.Common.MessageBox;

    public class PTypeDbmSetLineAction : ReportBasePager<PTypeDbmSetLineForm,PTypeDbmSetLineServiceProxy>
    {
        public override void Initialize()
        {
            base.Initialize();
        }

        public void doChangeBType(object sender, EventArgs e)
        {
            // A copy of the current query parameters is taken only so that the existing pptypeid
            // can be carried into the new query.
            var queryParams = Form.grid.Pager.QueryParams.Clone();
            IHashObject result = new HashObject();

            result["btypeid"] = Form.btypeFullName.Value;
            result["bfullname"] = Form.btypeFullName.Text;

            // The picked value is stored in Form.btypeid so that doCopy can later pass it to the
            // copy page.
            Form.btypeid.Value = result["btypeid"];
            // Usercode and fullname are blanked so that a text filter set earlier through doFilter
            // does not carry over to the new btype.
            result["usercode"] = "";
            result["fullname"] = "";
            // Querytype 1 marks a btype-driven query; doFilter sends 0.
            result["querytype"] = 1;
            // When the btype box is emptied, pptypeid is set to "00000"; otherwise the pptypeid of
            // the query in force is kept.
            result["pptypeid"] = string.IsNullOrEmpty(Form.btypeFullName.Text) ? "00000" : queryParams["pptypeid"];

            Form.grid.Pager.Refresh(result, () =>
            {
            });
            // This is checked after the refresh has been issued, so an emptied btype also leaves
            // the grid cleared of its current layer.
            if (string.IsNullOrEmpty(Form.btypeFullName.Text))
            {
                Form.grid.ClearLayer();
            }
        }

        #region 权限
        public override bool ExportLimit()
        {
            return Limit.LIMIT_PTYPE_MULTICODE_REPORT;
        }
        public override bool PrintLimit()
        {
            return Limit.LIMIT_PTYPE_MULTICODE_PRINT;
        }
        #endregion

        #region 表格事件
        public void doMouseEnter(object sender, DataGridRowMouseEnterEventArgs e)
        {
            // The tooltip helper is built from the mqx checkbox value on every mouse-enter.
            new SetTipPmSetTraveler(Convert.ToBoolean(Form.mqx.Value)).SetTipPmSet(sender, e);
        }
        /// <summary>
        /// 双击数据
        /// </summary>
        public void doRowDoubleClick(object sender, EventArgs e)
        {
            var row = Form.grid.SelectedRowData; if (row == null) return;

            // A row with children (sonnum > 0) opens its next layer. A leaf opens the editor only
            // while mqx is checked; otherwise the double-click does nothing.
            if (Convert.ToInt32(row["sonnum"]) > 0)
                Form.grid.NextLayer();
            else if (Convert.ToBoolean(Form.mqx.Value))
                Form.btnModify.DoClick();
        }

        #endregion

        #region 按钮

        /// <summary>
        /// 编辑
        /// </summary>
        public void doModify(object sender, EventArgs e)
        {
            // Clicks are ignored while the pager is loading, so a selection from half-loaded data
            // is not edited.
            if (!Form.grid.Pager.IsLoading)
            {
                var row = Form.grid.SelectedRowData; 
                if (row == null) return;
                // The index is captured before the modal opens so that the same row position can
                // be reselected after the page refresh.
                var index = Form.grid.SelectedRowIndex;

                //父类不能编辑
                if (Convert.ToInt32(row["sonnum"]) > 0) UIUtils.CheckError(true, "请选择具体的商品设置编码！");

                PageAction action = ObjectFactory.Create<PageAction>(typeof(PTypeDbmSetEditAction));
                row.CopyTo(action.PageParams);
                action.ExecuteModal();
                action.Form.Ok += (sender1, e1) =>
                {
                    // After the edit page reports Ok, only the current page is reloaded, and the
                    // old index is selected again without scrolling focus logic of its own.
                    Form.grid.Pager.RefreshPage(() =>
                    {
                        Form.grid.SetSelectedRowIndex(index, false);
                    });
                };
            }
        }

        /// <summary>
        /// 查找
        /// </summary>
        public void doFilter(object sender, EventArgs e)
        {
            PageAction action = ObjectFactory.Create<PageAction>(typeof(BaseFilterRangePtypeAction));
            // The filter page is told to range over the "ptype" data.
            action.PageParams["dbname"] = "ptype";
            action.ExecuteModal();
            action.Form.Ok += (sender1, e1) =>
            {
                // A fresh parameter set is built holding only the filter's usercode and fullname
                // with querytype 0, so no pptypeid from the btype query is included.
                IHashObject queryParams = new HashObject();
                queryParams["usercode"] = action.Form.SaveData()["usercode"];
                queryParams["fullname"] = action.Form.SaveData()["fullname"];
                queryParams["querytype"] = 0;
                Form.grid.Pager.Refresh(queryParams,() =>
                {
                });
            };
        }

        /// <summary>
        /// 复制
        /// </summary>
        public void doCopy(object sender, EventArgs e)
        {
            var row = Form.grid.SelectedRowData;
            if (row == null) return;

            PageAction action = ObjectFactory.Create<PageAction>(typeof(PTypeDbmSetCopyAction));
            row.CopyTo(action.PageParams);
            // The current btype is added on top of the copied row fields so the copy page knows
            // which btype the codes belong to.
            action.PageParams["btypeid"] = Form.btypeid.Value; 
            action.ExecuteModal();
            new ActionFormEvent().doOkRefreshPage(Form.grid, action);
        }

        /// <summary>
        /// 删除
        /// </summary>
        public void doClear(object sender, EventArgs e)
        {
            var row = Form.grid.SelectedRowData; if (row == null) return;
            // Any nonzero sonnum counts as a parent node here, which is stricter than the > 0 test
            // used for double-click.
            if (Convert.ToInt32(row["sonnum"]) != 0)   /// 判断是否为父节点
                UIUtils.CheckError(true, "父节点无自定义商品编号，不能删除！");
            // A leaf with no usercode has nothing to delete.
            if (row["usercode"] == null)
                UIUtils.CheckError(true, "该商品无自定义编号，无需删除！");
            MessageBox.Confirm("是否要删除该条自定义编号？", delegate (bool result)
            {
                if (result)
                {
                    Service.ShowWaiting(Form, "请稍候...");
                    // The service returns a number; 0 means the delete failed, and any other value
                    // shows a success alert and refreshes the grid.
                    Service.DelData(row, r =>
                    {
                        if (r == 0)
                            MessageBox.Show("删除数据失败！");
                        else
                            new ShowAlertMessage(0, "0", "删除数据成功").doShowMessageRefreshPage(0, Form.grid);
                    });
                }
            });
        }
        #endregion

        public PTypeDbmSetLineAction(PTypeDbmSetLineForm form) : base(form) { }
        public PTypeDbmSetLineAction() { }

        protected override PTypeDbmSetLineForm CreateForm()
        {
            // The form layout is loaded from its GAML file when the base class asks for a form.
            return GamlReader.LoadForm<PTypeDbmSetLineForm>("Base/PTypeDbmSetLine.gaml");
        }
    }
    #endregion
}
