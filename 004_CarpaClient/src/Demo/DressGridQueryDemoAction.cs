/*
 * Demonstrates switching a grid's display mode and total row. Initialize copies the grid's current
 * DisplayMode and ShowTotal into the radio list and the checkbox, and the two handlers push later
 * changes back onto the grid.
 */
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using CarpaClient.Controls;
using CarpaServer.Demo.Proxy;

namespace CarpaClient.Demo
{
    public class DressGridQueryDemoAction : PageAction<DressGridQueryDemoForm, DressGridQueryDemoServiceProxy>
    {
        public override void Initialize()
        {
            base.Initialize();

            // The radio holds the mode as an int, which DoChangeDisplayMode casts back to
            // DressDisplayMode.
            Form.rblDisplayMode.Value = (int) Form.grid.DisplayMode;
            Form.cbShowTotal.IsChecked = Form.grid.ShowTotal;
        }

        internal void DoChangeDisplayMode(object sender, System.EventArgs e)
        {
            Form.grid.DisplayMode = (DressDisplayMode)Form.rblDisplayMode.Value;
        }

        internal void DoChangeShowTotal(object sender, System.EventArgs e)
        {
            Form.grid.ShowTotal = Form.cbShowTotal.IsChecked;
        }

        #region 构造函数
        /// <summary>
        /// 新建方法
        /// </summary>
        /// <param name="form"></param>
        public DressGridQueryDemoAction(DressGridQueryDemoForm form) : base(form) { }

        /// <summary>
        /// 打开方式
        /// </summary>
        public DressGridQueryDemoAction() : base() { }

        /// <summary>
        /// 加载视图
        /// </summary>
        /// <returns></returns>
        protected override DressGridQueryDemoForm CreateForm()
        {
            return GamlReader.LoadForm<DressGridQueryDemoForm>("Demo/DressGridQueryDemo.gaml");
        }

        #endregion
    }
}
