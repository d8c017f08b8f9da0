/*
 * Controls the purchase analysis page that draws a 2D chart. CreateForm loads the form from its
 * GAML file, and Initialize sets the chart's decimal scale. The two handlers act on the same
 * chart: one saves it as an image, and the other switches its drawing mode to the one picked in a
 * radio button list.
 */
using System.Windows;
using Galbenia.Windows.Controls;

using CarpaServer.Buy.Proxy;
using Galbenia.Windows.Gaml;

namespace CarpaClient.Buy
{
	/// <summary>
    /// 五零三八  采购进货-经营分析：图表分析2D图 的操作类
	/// </summary>
	public class UBuyAnalyseCharPictureAction : PageAction<UBuyAnalyseCharPictureForm,UBuyAnalyseCharPictureServiceProxy>
	{
        public UBuyAnalyseCharPictureAction(UBuyAnalyseCharPictureForm form)
            : base(form)
        {
        }

        public UBuyAnalyseCharPictureAction()
        {
        }

        protected override UBuyAnalyseCharPictureForm CreateForm()
        {
            return GamlReader.LoadForm<UBuyAnalyseCharPictureForm>("Buy/UBuyAnalyseCharPicture.gaml");
        }

        #region 初始化
        /// <summary>
        /// 初始化时自动添加的事件处理定义
        /// </summary>
        public override void Initialize()
        {
            base.Initialize();

            // Set after base.Initialize(), so this is the last value the chart gets during
            // initialization.
            Form.chart.DecimalScale = 8;
        }
        #endregion
        #region  另存图片
        internal void DoSaveAs(object sender, System.EventArgs e)
        {
            Form.chart.SaveImage();
        }
        #endregion

        #region 图形类型选择事件
        internal void doRadioButtonListChange(object sender, System.EventArgs e)
        {
            // The sender must be a RadioButtonList whose Value holds a ChartMode value, since the
            // code casts both without a check.
            ChartMode mode = (ChartMode)(sender as RadioButtonList).Value;
            Form.chart.Mode = mode;
            
        }
        #endregion

	}
}
