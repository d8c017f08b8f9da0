namespace CarpaClient.PriceProtect
{
    using System;
    using CarpaClient.Base;
    using CarpaClient.Common;
    using CarpaClient.Plug;
    using CarpaServer.PriceProtect.Proxy;
    using Carpa.Collections;
    using Galbenia.Windows.Common;
    using Galbenia.Windows.Controls;
    using Galbenia.Windows.Gaml;
    using MessageBox = Galbenia.Windows.Common.MessageBox;

    /// <summary>
    /// 多条码设置查询 (menu LIMIT_PTYPE_MULTICODE): the custom product codes per trading partner by
    /// product layer, on the server's PTypeDbmSetService; the same handlers as the list page
    /// PTypeDbmSetLineAction, which doLine opens for the chosen partner.
    /// </summary>
    public class PTypeDbmSetAction : ReportBasePager<PTypeDbmSetForm, PTypeDbmSetServiceProxy>
    {
        public override bool ExportLimit()
        {
            return Limit.LIMIT_PTYPE_MULTICODE_REPORT;
        }

        public override bool PrintLimit()
        {
            return Limit.LIMIT_PTYPE_MULTICODE_PRINT;
        }

        public void doChangeBType(object sender, EventArgs e)
        {
            var queryParams = Form.grid.Pager.QueryParams.Clone();
            IHashObject result = new HashObject();
            result["btypeid"] = Form.btypeFullName.Value;
            result["bfullname"] = Form.btypeFullName.Text;
            Form.btypeid.Value = result["btypeid"];
            result["usercode"] = "";
            result["fullname"] = "";
            result["querytype"] = 1;
            result["pptypeid"] = string.IsNullOrEmpty(Form.btypeFullName.Text) ? "00000" : queryParams["pptypeid"];
            Form.grid.Pager.Refresh(result, () => { });
            if (string.IsNullOrEmpty(Form.btypeFullName.Text))
            {
                Form.grid.ClearLayer();
            }
        }

        public void doMouseEnter(object sender, DataGridRowMouseEnterEventArgs e)
        {
            new SetTipPmSetTraveler(Convert.ToBoolean(Form.mqx.Value)).SetTipPmSet(sender, e);
        }

        public void doRowDoubleClick(object sender, EventArgs e)
        {
            var row = Form.grid.SelectedRowData; if (row == null) return;
            if (Convert.ToInt32(row["sonnum"]) > 0)
                Form.grid.NextLayer();
            else if (Convert.ToBoolean(Form.mqx.Value))
                Form.btnModify.DoClick();
        }

        public void doModify(object sender, EventArgs e)
        {
            if (!Form.grid.Pager.IsLoading)
            {
                var row = Form.grid.SelectedRowData;
                if (row == null) return;
                var index = Form.grid.SelectedRowIndex;
                if (Convert.ToInt32(row["sonnum"]) > 0) UIUtils.CheckError(true, "请选择具体的商品设置编码！");
                PageAction action = ObjectFactory.Create<PageAction>(typeof(PTypeDbmSetEditAction));
                row.CopyTo(action.PageParams);
                action.ExecuteModal();
                action.Form.Ok += (sender1, e1) =>
                {
                    Form.grid.Pager.RefreshPage(() => { Form.grid.SetSelectedRowIndex(index, false); });
                };
            }
        }

        public void doFilter(object sender, EventArgs e)
        {
            PageAction action = ObjectFactory.Create<PageAction>(typeof(BaseFilterRangePtypeAction));
            action.PageParams["dbname"] = "ptype";
            action.ExecuteModal();
            action.Form.Ok += (sender1, e1) =>
            {
                IHashObject queryParams = new HashObject();
                queryParams["usercode"] = action.Form.SaveData()["usercode"];
                queryParams["fullname"] = action.Form.SaveData()["fullname"];
                queryParams["querytype"] = 0;
                Form.grid.Pager.Refresh(queryParams, () => { });
            };
        }

        public void doCopy(object sender, EventArgs e)
        {
            var row = Form.grid.SelectedRowData;
            if (row == null) return;
            PageAction action = ObjectFactory.Create<PageAction>(typeof(PTypeDbmSetCopyAction));
            row.CopyTo(action.PageParams);
            action.PageParams["btypeid"] = Form.btypeid.Value;
            action.ExecuteModal();
            new ActionFormEvent().doOkRefreshPage(Form.grid, action);
        }

        public void doClear(object sender, EventArgs e)
        {
            var row = Form.grid.SelectedRowData; if (row == null) return;
            if (Convert.ToInt32(row["sonnum"]) != 0)
                UIUtils.CheckError(true, "父节点无自定义商品编号，不能删除！");
            if (row["usercode"] == null)
                UIUtils.CheckError(true, "该商品无自定义编号，无需删除！");
            MessageBox.Confirm("是否要删除该条自定义编号？", delegate(bool result)
            {
                if (result)
                {
                    Service.ShowWaiting(Form, "请稍候...");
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

        /// <summary>
        /// Opens the list page of the custom codes for the partner chosen here.
        /// </summary>
        public void doLine(object sender, EventArgs e)
        {
            IHashObject data = new HashObject();
            data["btypeid"] = Form.btypeid.Value;
            data["bfullname"] = Form.btypeFullName.Text;
            new ActionFormEvent().doExecuteMDI(ObjectFactory.Create<PageAction>(typeof(PTypeDbmSetLineAction)), data, Form);
        }

        public PTypeDbmSetAction(PTypeDbmSetForm form) : base(form) { }
        public PTypeDbmSetAction() { }

        protected override PTypeDbmSetForm CreateForm()
        {
            return GamlReader.LoadForm<PTypeDbmSetForm>("PriceProtect/PTypeDbmSet.gaml");
        }
    }
}
