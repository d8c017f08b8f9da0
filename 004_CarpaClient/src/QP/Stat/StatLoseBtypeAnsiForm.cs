/*
 * Fetches the grid, the print button and the print spacer. It wires two buttons that are found
 * only by name: the first goes to doInput and the second to doshowarea on a
 * StatLoseBtypeAnsiAction.
 */
using Galbenia.Windows.Controls;

namespace CarpaClient.QP.Stat
{
    #region 丢失企业分析表单
    /// <summary>
    /// 丢失企业分析表单
    /// </summary>
    public class StatLoseBtypeAnsiForm : Galbenia.Windows.Controls.Form
    {
        internal XWGrid grid;
        internal XWPrintButton btnPrint;
        internal HSpacer printPannel;

        protected override void InitializeAction()
        {
            grid = GetControl<XWGrid>("grid");
            btnPrint = GetControl<XWPrintButton>("btnPrint");
            printPannel = GetControl<HSpacer>("printPannel");
            Button inputButton = GetControl<Button>("__button1");
            Button areaButton = GetControl<Button>("__button2");
            // No grid event is hooked here; the grid is only stored in a field.
            StatLoseBtypeAnsiAction action = (StatLoseBtypeAnsiAction)Action;
            inputButton.Click += action.doInput;
            areaButton.Click += action.doshowarea;
        }
    }
    #endregion
}
