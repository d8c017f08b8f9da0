using System;
using Carpa.Collections;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using CarpaClient.Plug;
using CarpaServer.QP.Base.Proxy;

namespace CarpaClient.QP.Base
{
    /// <summary>
    /// 常用说明（ntype = "exp"）与常用摘要（ntype = "com"）列表，由两个菜单打开；
    /// 新增、修改进 ExpAndCommentEditAction，按各自的权限。
    /// </summary>
    public class ExpAndCommentAction : ReportBasePager<ExpAndCommentForm, ExpAndCommentServiceProxy>
    {
        private bool IsExp
        {
            get { return PageParams.GetValue<string>("ntype", string.Empty).ToLower() == "exp"; }
        }

        private bool CanEdit
        {
            get { return IsExp ? Limit.LIMIT_COMMON_EXPANDCOM_EXP_EDIT : Limit.LIMIT_COMMON_EXPANDCOM_COM_EDIT; }
        }

        public override void Initialize()
        {
            base.Initialize();
            Form.btnAdd.IsEnabled = IsExp ? Limit.LIMIT_COMMON_EXPANDCOM_EXP_ADDNEW : Limit.LIMIT_COMMON_EXPANDCOM_COM_ADDNEW;
            Form.btnModify.IsEnabled = CanEdit;
            Form.btnDel.IsEnabled = IsExp ? Limit.LIMIT_COMMON_EXPANDCOM_EXP_DELETE : Limit.LIMIT_COMMON_EXPANDCOM_COM_DELETE;
            Form.isMod.Value = CanEdit ? 1 : 0;

            string repName = "常用" + (IsExp ? "说明" : "摘要");
            Form.Title = repName;
            Form.printGrid.ReportName = repName;
            Form.repName.Text = repName;
        }

        public override bool ExportLimit()
        {
            return IsExp ? Limit.LIMIT_COMMON_EXPANDCOM_EXP_EXPORT : Limit.LIMIT_COMMON_EXPANDCOM_COM_EXPORT;
        }

        public override bool PrintLimit()
        {
            return IsExp ? Limit.LIMIT_COMMON_EXPANDCOM_EXP_PRINT : Limit.LIMIT_COMMON_EXPANDCOM_COM_PRINT;
        }

        public void doRowMouseEnter(object sender, DataGridRowMouseEnterEventArgs e)
        {
            new SetTipBaseTraveler(Convert.ToBoolean(Form.isMod.Value)).SetTipBase(sender, e);
        }

        public void doAdd(object sender, EventArgs e)
        {
            IHashObject row = Form.grid.SelectedRowData;
            PageAction action = ObjectFactory.Create<PageAction>(typeof(ExpAndCommentEditAction));
            action.PageParams["id"] = "";
            action.PageParams["ntype"] = PageParams["ntype"];
            // 新增时以选中行的编号为起点
            action.PageParams["usercode"] = row == null ? "" : row["usercode"];
            action.PageParams["content"] = "";
            action.PageParams["optype"] = "a";
            action.ExecuteModal();
            new ActionFormEvent().doClosedRefreshPage(Form.grid, action);
        }

        public void doMod(object sender, EventArgs e)
        {
            IHashObject row = Form.grid.SelectedRowData;
            if (row == null) return;
            PageAction action = ObjectFactory.Create<PageAction>(typeof(ExpAndCommentEditAction));
            action.PageParams["id"] = row["id"];
            action.PageParams["ntype"] = PageParams["ntype"];
            action.PageParams["usercode"] = row["usercode"];
            action.PageParams["content"] = row["content"];
            action.PageParams["optype"] = "m";
            action.ExecuteModal();
            new ActionFormEvent().doOkRefreshPage(Form.grid, action);
        }

        public void doDel(object sender, EventArgs e)
        {
            IHashObject row = Form.grid.SelectedRowData;
            if (row == null) return;
            MessageBoxConfirm.ConfirmOk(
                "1.基本信息一旦删除则系统对此信息进行物理删除，再也无法恢复" +
                "\n\n2.请慎重确认是否删除此基本信息" +
                "\n\n3.[ 确定 ]即删除此信息 [ 取消 ] 即放弃删除此信息",
                delegate()
                {
                    IHashObject param = new HashObject();
                    param["id"] = row["id"].ToString();
                    param["ntype"] = PageParams["ntype"].ToString();
                    Service.ShowWaiting(Form, "请稍候...");
                    Service.DelData(param, delegate(int r)
                    {
                        if (r == 0)
                            MessageBox.Show("基本信息删除成功！", delegate() { Form.grid.DeleteSelectedRow(); });
                        else
                            new MessageBoxDelegate().doMessageBoxRefreshGrid("基本信息删除失败！", Form.grid);
                    });
                });
        }

        public void doRowDoubleClick(object sender, EventArgs e)
        {
            if (!CanEdit)
            {
                MessageBox.Show("你没有修改权限!");
            }
            else if (Form.grid.SelectedRowData != null)
            {
                Form.btnModify.DoClick();
            }
        }

        public ExpAndCommentAction(ExpAndCommentForm form)
            : base(form)
        {
        }

        public ExpAndCommentAction()
        {
        }

        protected override ExpAndCommentForm CreateForm()
        {
            return GamlReader.LoadForm<ExpAndCommentForm>("QP/Base/ExpAndComment.gaml");
        }
    }
}
