/*
 * Lets the user pick the scope of a product linear list and then opens that list. doConfirm
 * creates a PtypelineAction, sets its "parid" and "vpathVisible" page parameters, runs it in the
 * MDI area and closes this selector. When the product-path checkbox is ticked, the same steps run
 * only inside the callback of a speed-warning confirmation.
 */
using System;
using Carpa.Collections;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Controls.Primitives;
using Galbenia.Windows.Gaml;
using CarpaClient.Plug;
using CarpaServer.Base.Proxy;
using CarpaClient.Utils;

namespace CarpaClient.Base
{
    public class PtypeLineSelectAction : PageAction<PtypeLineSelectForm, PtypeLineSelectServiceProxy>
    {
        public PtypeLineSelectAction(PtypeLineSelectForm form)
            : base(form)
        {
        }

        public PtypeLineSelectAction()
        {
        }

        protected override PtypeLineSelectForm CreateForm()
        {
            return GamlReader.LoadForm<PtypeLineSelectForm>("Base/PtypeLineSelect.gaml");
        }

        public override void Initialize()
        {
            base.Initialize();
        }
        #region 界面交互

        public void doConfirm(object sender, EventArgs e)
        {
            
            // With the path checkbox ticked, the whole open-and-close sequence is deferred to the
            // ConfirmOk callback. The unticked branch below repeats it without asking and sets
            // vpathVisible to false.
            if (this.Form.chkvpath.IsChecked)
            {
                MessageBoxConfirm.ConfirmOk("您勾选了显示商品路径，会影响打开线性列表的速度，确认勾选吗？",
                    () =>
                    {
                        PageAction action = ObjectFactory.Create<PageAction>(typeof(PtypelineAction));
                        if (this.Form.radAll.IsChecked)
                        {
                            // "00000" is the parid used when the "all" radio button is chosen.
                            // Otherwise the typeid this selector received in its own page
                            // parameters becomes the parid.
                            action.PageParams["parid"] = "00000";
                        }
                        else { action.PageParams["parid"] = this.Form.PageParams["typeid"]; }
                        action.PageParams["vpathVisible"] = true;//是否显示商品路径字段
                        action.ExecuteMDI();
                        this.Form.Close();
                    });
            }
            else
            {
                PageAction action = ObjectFactory.Create<PageAction>(typeof(PtypelineAction));
                if (this.Form.radAll.IsChecked)
                {
                    action.PageParams["parid"] = "00000";
                }
                else { action.PageParams["parid"] = this.Form.PageParams["typeid"]; }
                action.PageParams["vpathVisible"] = false;//是否显示商品路径字段
                action.ExecuteMDI();
                this.Form.Close();
            }
        }
        #endregion
    }
}
