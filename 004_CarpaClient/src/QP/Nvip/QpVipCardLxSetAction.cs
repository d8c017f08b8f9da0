namespace CarpaClient.QP.Nvip
{
    using System;
    using Carpa.Collections;
    using Galbenia.Windows.Common;
    using Galbenia.Windows.Controls;
    using Galbenia.Windows.Gaml;
    using CarpaServer.QP.Nvip.Proxy;
    using MessageBox = Galbenia.Windows.Common.MessageBox;

    /// <summary>
    /// 会员卡类型设置 (menu LIMIT_QP_VIPTYPESET), the QP twin of Nvip/VipCardLxSetAction. The edit
    /// page (QpVipCardLxSetEdit.gaml) is opened as QpVipCardSignAction opens its edit page: no
    /// keyword to add, the type id as "keyword" to modify, and with "copy" to add a copy of it.
    /// </summary>
    public class QpVipCardLxSetAction : ReportBasePager<QpVipCardLxSetForm, QpVipCardLxSetServiceProxy>
    {
        private const string EditPage = "~/QP/Nvip/QpVipCardLxSetEdit.gaml";

        public override bool ExportLimit()
        {
            return Limit.LIMIT_QP_VIPTYPESET_EXPORT;
        }

        public void doAdd(object sender, EventArgs e)
        {
            ShowEdit(new HashObject(), true);
        }

        public void doCopyAdd(object sender, EventArgs e)
        {
            IHashObject row = Form.grid.SelectedRowData;
            if (row == null) return;
            var newObj = new HashObject();
            newObj["keyword"] = row["vipcardtypeid"];
            newObj["copy"] = true;
            ShowEdit(newObj, true);
        }

        public void doMod(object sender, EventArgs e)
        {
            IHashObject row = Form.grid.SelectedRowData;
            if (row == null) return;
            var newObj = new HashObject();
            newObj["keyword"] = row["vipcardtypeid"];
            ShowEdit(newObj, false);
        }

        /// <summary>
        /// Adding keeps the edit page open for the next entry, so the grid is refreshed when it
        /// closes as well as on Ok.
        /// </summary>
        private void ShowEdit(IHashObject pageParams, bool refreshOnClose)
        {
            Form returnForm = PageManager.ShowModal(EditPage, pageParams);
            new ActionFormEvent().doOkRefreshPage(Form.grid, returnForm.Action);
            if (refreshOnClose)
                new ActionFormEvent().doClosedRefreshPage(Form.grid, returnForm.Action);
        }

        /// <summary>
        /// A type that a card setting uses is not deleted; a type with issued cards is deleted
        /// only after a second confirmation, since its cards go with it.
        /// </summary>
        public void doDel(object sender, EventArgs e)
        {
            IHashObject row = Form.grid.SelectedRowData; if (row == null) return;
            string nid = row["vipcardtypeid"].ToString();
            Service.CheckVipLxIsdelete(nid, delegate(int n)
            {
                if (n >= 1)
                {
                    MessageBox.Show("该会员卡类型在会员卡设置中使用了，不能删除");
                    return;
                }
                MessageBoxConfirm.ConfirmOk("记录删除后无法找回，是否继续？", delegate()
                {
                    Service.CheckVipLxRecord(nid, delegate(int r)
                    {
                        if (r >= 1)
                            MessageBoxConfirm.ConfirmOk("此类型下存在会员卡发卡记录\n\n执行此操作将删除所有该类型的会员卡用户\n\n是否继续？", delegate() { DelVipLx(nid); });
                        else
                            DelVipLx(nid);
                    });
                });
            });
        }

        private void DelVipLx(string nid)
        {
            Service.DelLxSet(nid, delegate(int r)
            {
                // The return codes and texts of its Nvip twin (VipCardLxSetAction.doDelVipLx).
                new ShowAlertMessage(r, "-1,-2,-3,-4,0", "该类型的会员卡已被使用，不能删除,该类型部分会员卡有初始积分/金额，不能删除,该会员卡在取价规则中已使用，不能删除,该会员卡在新促销体系中已使用，不能删除,删除会员卡类型成功").doShowMessageDelSelectedRow(0, this.Form.grid);
            });
        }

        public QpVipCardLxSetAction(QpVipCardLxSetForm form) : base(form) { }
        public QpVipCardLxSetAction() { }

        protected override QpVipCardLxSetForm CreateForm()
        {
            return GamlReader.LoadForm<QpVipCardLxSetForm>("QP/Nvip/QpVipCardLxSet.gaml");
        }
    }
}
