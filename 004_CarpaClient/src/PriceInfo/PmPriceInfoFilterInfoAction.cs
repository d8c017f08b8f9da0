/*
 * Page action for a filter dialog. It loads its form from a GAML file, and on confirm it closes
 * the form through DoOk without calling its service proxy or changing the base initialization.
 */
using Galbenia.Windows.Controls;
using SelneFen.PriceInfo;


namespace CarpaClient.PriceInfo
{
    /// <summary>
    /// 新品价格库的应用
    /// </summary>
    public class PmPriceInfoFilterInfoAction : PageAction<PmPriceInfoFilterInfoForm,CarpaServer.PriceInfo.Proxy.PmPriceInfoFilterInfoServiceProxy>
    {
        public override void Initialize()
        {
            base.Initialize();

        }

        #region 窗体事件

        internal void doConfirm(object sender, System.EventArgs e)
        {
            // Only closes the form as accepted; no data is saved or validated here first.
            Form.DoOk();
        }
        #endregion
        
        public PmPriceInfoFilterInfoAction(PmPriceInfoFilterInfoForm form) : base(form)
        {
        }

        public PmPriceInfoFilterInfoAction() { }

        #region 其他方法
        /// <summary>
        /// 创建表单对象
        /// </summary>
        /// <returns>表单对象</returns>
        protected override PmPriceInfoFilterInfoForm CreateForm()
        {
            // The form layout comes from this GAML path, so renaming or moving that file breaks
            // page creation.
            return Galbenia.Windows.Gaml.GamlReader.LoadForm<PmPriceInfoFilterInfoForm>("PriceInfo/PmPriceInfoFilterInfo.gaml");
        }

        #endregion
    }
}
