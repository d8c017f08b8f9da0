/*
 * Looks up the Image control named img and casts the form's Action to
 * UGoodsCountForListpictureAction, with no event wired here.
 */
namespace CarpaClient.SaleSystem
{
    using System;
    using Galbenia.Windows.Controls;

    /// <summary>
    /// 商品排名图形展示
    /// </summary>
    public class UGoodsCountForListpictureForm : Form
    {
        #region XamlFields

        internal Image img;

        #endregion XamlFields

        /// <summary>
        /// 创建控件
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override void InitializeAction()
        {
            this.img = this.GetControl<Image>("img");
            // The cast still checks the type, and any other Action throws InvalidCastException.
            UGoodsCountForListpictureAction action = ((UGoodsCountForListpictureAction)(this.Action));
        }
    }
}
