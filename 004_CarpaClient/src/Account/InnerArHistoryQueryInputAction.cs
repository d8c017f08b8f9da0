/*
 * Collects the criteria for the InnerArHistoryQueryList report. The end date defaults to
 * SysData.CruDate, and the stype panel follows SysData.IfSType. Confirm packs the whole form into
 * a hash and opens InnerArHistoryQueryListAction through doExecuteMdiClose.
 */
using System;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using CarpaClient.Plug;
using CarpaServer.Account.Proxy;
using CarpaClient.Utils;

namespace CarpaClient.Account
{
    public class InnerArHistoryQueryInputAction : PageAction<InnerArHistoryQueryInputForm, InnerArHistoryQueryInputServiceProxy>
    {

        public override void Initialize()
        {
            base.Initialize();
            Form.enddate.Text = SysData.CruDate;
            Form.stypePanel.IsVisible = SysData.IfSType;
        }

        #region 确定按钮操作
        /// <summary>
        /// 查询按钮操作
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void doConfirm(object sender, EventArgs e)
        {
            Carpa.Collections.IHashObject hashInput = Form.SaveData();
            // Every field that SaveData returns becomes the list action's input, so a control
            // added to the form reaches that action without changes here.
            new ActionFormEvent().doExecuteMdiClose(ObjectFactory.Create<PageAction>(typeof(InnerArHistoryQueryListAction)), hashInput, this.Form);
        }
        #endregion
        #region  清空往来单位 部门 职员  类别输入框
        public void doClearDstype(object sender, EventArgs e)
        {
            // Value and Text are cleared together so the stored selection and the displayed name
            // cannot disagree.
            this.Form.dstypeFullName.Value = "";
            this.Form.dstypeFullName.Text = "";
        }
        #endregion
        #region Initialize

        public InnerArHistoryQueryInputAction(InnerArHistoryQueryInputForm form)
            : base(form)
        {
        }

        public InnerArHistoryQueryInputAction()
        {
        }

        protected override InnerArHistoryQueryInputForm CreateForm()
        {
            return GamlReader.LoadForm<InnerArHistoryQueryInputForm>("Account/InnerArHistoryQueryInput.gaml");
        }
        #endregion
    }
}
