/*
 * Loads a data-import form whose options are shown only when the opener's page parameters report
 * data to import. The chosen option then travels back the same way. Initialize reads HasData from
 * PageParams, defaulting to 0, and hides the choice label, the radio group and both panels when it
 * is 0. Confirm copies bWorkIn = 1 and the radio group's index into PageParams and then calls
 * DoOk, so the result goes back in the same parameter object.
 */
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using CarpaServer.Common.Proxy;
using Carpa.Collections;
using CarpaClient;

using Galbenia.Windows.Common;
using CarpaClient.Common;
using CarpaServer.Finance.Proxy;

namespace CarpaClient.Finance
{
    /// <summary>资料录入
    /// </summary>
    public class FrmWorkInTypeAction : PageAction<FrmWorkInTypeForm, FrmWorkInTypeServiceProxy>
    {
        /// <summary>资料录入
        /// </summary>
        /// <param name="form"></param>
        public FrmWorkInTypeAction(FrmWorkInTypeForm form):base(form)
        {

        }

        public FrmWorkInTypeAction()
        {
        }

        protected override FrmWorkInTypeForm CreateForm()
        {
            return GamlReader.LoadForm<FrmWorkInTypeForm>("Finance/FrmWorkInType.gaml");
        }

        public override void Initialize()
        {
            base.Initialize();
            InitForm();
        }


        /// <summary>
        /// This notice is put into lb1 whether or not the choice controls are hidden.
        /// </summary>
        private string sMsg = "注意： \r\n1、非卡片式固定资产方式下，固定资产类下所有业务  \r\n   科目以及应交税金将不引入总账财务期初。 \r\n2、一般情况下，会计科目设置了辅助核算，也将不能  \r\n   从业务引入。 \r\n3、引入数据后，可能导致试算不平衡，需要在账务数  \r\n   据中进行调整，是否确定？ ";

        //是否有引入数据;1有数据,0无数据
        private int  HasData;
        private void InitForm()
        {
            // The index is set to 0 both before and after the visibility change, so confirm always
            // has a valid index even when the group is hidden.
            Form.rgWorkInType.SelectedIndex = 0;
            HasData = GetHasData();
            if (HasData == 0)
            {
                Form.lblInfo.IsVisible = false;
                Form.rgWorkInType.IsVisible = false;
                Form.pnlInfo.IsVisible = false;
                Form.pnlWorkInType.IsVisible = false;
            }
            Form.lb1.Text = sMsg;
            Form.rgWorkInType.SelectedIndex = 0;
        }

        internal void DoConfirmClick(object sender, System.EventArgs e)
        {
            IHashObject page = new HashObject();
            page["bWorkIn"] = 1;
            page["WorkInFlag"] = Form.rgWorkInType.SelectedIndex;
            // Both keys are copied before DoOk, so they are already in PageParams when the form
            // finishes.
            page.CopyTo(PageParams);
            this.Form.DoOk();
        }

        private int GetHasData()
        {
            // A missing HasData key counts as 0, which hides the options.
            return base.PageParams.GetValue<int>("HasData",0);
        }
    }
}
