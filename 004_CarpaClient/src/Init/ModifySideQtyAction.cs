/*
 * Edits one secondary-unit quantity in a dialog. The caller passes the starting value in the "Qty"
 * page parameter, and InitForm shows it with DitDefInfo.DitQty decimal places. Confirming writes
 * the edited value back to that same key before closing, so the caller reads the result from
 * PageParams.
 */
using CarpaServer.Init.Proxy;
using System;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;

using Galbenia.Windows.Common;
using Galbenia.Windows.Gaml.Attributes;
using CarpaClient;

namespace CarpaClient.Init
{
    /// <summary>
    /// 修改副单位数量
    /// </summary>
    [PageActionName("Init", "ModifySideQty", "修改副单位数量", "修改副单位数量", "./Images/Sale/user.ico", 1, FormLevel.無, true, true)]
    public class ModifySideQtyAction : PageAction<ModifySideQtyForm, ModifySideQtyServiceProxy>
    {
        public override void Initialize()
        {
            base.Initialize();
            InitForm();
        }

        #region 初始化界面
        private void InitForm()
        {
            this.Form.SideQty.DecimalScale = DitDefInfo.DitQty;
            // The starting quantity is read as a decimal from the "Qty" parameter set by the
            // caller.
            this.Form.SideQty.Value = this.PageParams.GetValue<decimal>("Qty");
        }
        #endregion

        #region 按钮保存处理
        internal void DoConfirmClick(object sender, EventArgs e)
        {
            // Overwrites the caller's value in place before DoOk, so the new quantity is in
            // PageParams once the dialog returns OK.
            this.PageParams["Qty"] = this.Form.SideQty.Value;
            base.Form.DoOk();
        }
        #endregion
       
        #region override

        public ModifySideQtyAction(ModifySideQtyForm form)
            : base(form)
        {

        }

        public ModifySideQtyAction()
        {

        }

        protected override ModifySideQtyForm CreateForm()
        {
            // Builds the dialog from its GAML layout file.
            return Galbenia.Windows.Gaml.GamlReader.LoadForm<ModifySideQtyForm>("Init/ModifySideQty.gaml");
        }

        #endregion

       
    }
}
