/*
 * Drives a fixed-asset picker page. The form is loaded from Base/FixedSelector.gaml. doFilter and
 * doBarcodeNotNull reload the grid pager with the same four filter fields and differ only in the
 * flag they send, 0 or 1. doConfirm hands the grid's selected rows back through Form.ReturnData
 * and closes with DoOk, and pressing Enter runs the same confirm.
 */
using System.Collections;
using System.ComponentModel;
using Carpa.Collections;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using CarpaServer.Base.Proxy;
using CarpaClient.Base;

namespace SelneFen.Base
{
    public class FixedSelectorAction : PageAction<FixedSelectorForm, FixedSelectorServiceProxy>
    {
        public FixedSelectorAction(FixedSelectorForm form)
            : base(form)
        {
        }

        public FixedSelectorAction()
        {
        }

        protected override FixedSelectorForm CreateForm()
        {
            return Galbenia.Windows.Gaml.GamlReader.LoadForm<FixedSelectorForm>("Base/FixedSelector.gaml");
        }

        public override void Initialize()
        {
            base.Initialize();
        }

        private IList returnData;

        IList ReturnData
        {
            get { return returnData; }
            set { returnData = value; }
        }

        public void doConfirm(object sender, System.EventArgs e)
        {
            IList selectedList = Form.grid.SelectedItems;
            // A null or empty selection is reported through UIUtils.CheckError with a prompt to
            // choose a fixed asset.
            if (selectedList == null || selectedList.Count == 0)
            {
                UIUtils.CheckError(true, "请选择固定资产！");
            }

            ReturnData = selectedList;

            // ReturnData is filled before DoOk so the rows are in place when the page completes.
            Form.ReturnData.Value = selectedList;
            Form.DoOk();

        }

        public void doFilter(object sender, System.EventArgs e)
        {
            IHashObject param = new HashObject();
            param["usercode"] = Form.UserCode.Text;
            param["fullname"] = Form.Fullname.Text;
            param["stypeid"] = Form.Stype.Value;
            param["dtypeid"] = Form.Dtype.Value;
            param["flag"] = 0;

            Form.grid.Pager.Refresh(param);
        }

        public void doBarcodeNotNull(object sender, System.EventArgs e)
        {
            IHashObject param = new HashObject();
            param["usercode"] = Form.UserCode.Text;
            param["fullname"] = Form.Fullname.Text;
            param["stypeid"] = Form.Stype.Value;
            param["dtypeid"] = Form.Dtype.Value;
            param["flag"] = 1;

            Form.grid.Pager.Refresh(param);
        }

        public void doEnterPress(object sender, CancelEventArgs e)
        {
            // The Enter event is marked handled, then the same CancelEventArgs goes on to
            // doConfirm as its EventArgs, so Enter acts like the confirm button.
            e.Cancel = true;
            this.doConfirm(sender, e);
        }
    }
}
