using System;
using System.Collections;
using Carpa.Collections;
using Galbenia.Windows.Controls;

namespace CarpaClient.Common
{
    /// <summary>
    /// 单据保存前检查的提示页：列出检查不过的明细(PageParams 的 table，检查号 checkmode，警告类型 warnType)。
    /// 打开者在确定时读 warnType(非 0：警告，可继续保存)与 gridDataList(页上改过的明细，如补录的成本价)。
    /// </summary>
    public class CheckSaveBillAction : PageAction<CheckSaveBillForm>
    {
        /// <summary>警告类型：0 为不能继续保存，非 0 为警告、确定后继续。</summary>
        public int warnType;

        /// <summary>确定时表格中的明细。</summary>
        public IList gridDataList;

        public CheckSaveBillAction() : base() { }
        public CheckSaveBillAction(CheckSaveBillForm form) : base(form) { }

        public override void Initialize()
        {
            base.Initialize();
            warnType = PageParams.GetValue<int>("warnType", 0);
            if (Form.Grid != null)
            {
                Form.Grid.DataSource = PageParams.GetValue<IList>("table", null);
            }
        }

        public void doOk(object sender, EventArgs e)
        {
            if (Form.Grid != null)
            {
                gridDataList = Form.Grid.SaveData();
            }
            Form.DoOk();
        }

        public void doCancel(object sender, EventArgs e)
        {
            Form.DoCancel();
        }
    }

    /// <summary>
    /// 单据保存前检查的提示页：明细表格与确定、取消按钮。
    /// </summary>
    public class CheckSaveBillForm : Form
    {
        internal DataGrid Grid;

        protected override void InitializeAction()
        {
            Grid = GetControl<DataGrid>("Grid");
            CheckSaveBillAction action = (CheckSaveBillAction)Action;
            Button ok = GetControl<Button>("btnOk");
            if (ok != null) ok.Click += action.doOk;
            Button cancel = GetControl<Button>("btnCancel");
            if (cancel != null) cancel.Click += action.doCancel;
        }
    }
}
