using System;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;

namespace CarpaClient.Bill.RetailBill
{
    /// <summary>
    /// 零售单模式选择: RetailHelper.OpenSelectMode opens it with the mode of the key pressed (HANG,
    /// GET, BACK, ...); the choice starts at that mode, Confirm keeps the chosen one in OperName and
    /// closes with Ok, and the helper then runs it.
    /// </summary>
    public class SelectModeAction : PageAction<SelectModeForm>
    {
        public string OperName { get; private set; }

        public override void Initialize()
        {
            base.Initialize();
            Form.rblHangorGet.Value = PageParams.GetValue<string>("mode");
        }

        public void DoConfirmClick(object sender, EventArgs e)
        {
            OperName = Convert.ToString(Form.rblHangorGet.Value);
            Form.DoOk();
        }

        protected override SelectModeForm CreateForm()
        {
            return GamlReader.LoadForm<SelectModeForm>("Bill/RetailBill/SelectMode.gaml");
        }
    }
}
