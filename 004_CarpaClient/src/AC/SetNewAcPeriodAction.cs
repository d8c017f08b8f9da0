/*
 * Prepares a page whose form is loaded from the AC/SetNewAcPeriod.gaml resource. On initialization
 * it reads the server-supplied "data" hash and checks exactly one option: SE together with the
 * isnature box when isnature is 1, otherwise ZD when isdynamic is "1", otherwise SS.
 */
namespace CarpaClient.AC
{
    using Carpa;
    using Carpa.Collections;
    using Galbenia.Windows;
    using Galbenia.Windows.Controls;
    using Galbenia.Windows.Controls.Primitives;
    using Galbenia.Windows.Gaml;
    using CarpaServer.AC.Proxy;
    public class SetNewAcPeriodAction : PageAction<SetNewAcPeriodForm, SetNewAcPeriodServiceProxy>
    {
        #region method

        public override void Initialize()
        {
            base.Initialize();

            var data = ServerContext["data"] as IHashObject;
            // isnature must be present and integer text, or this line throws; isdynamic is checked
            // for null and may be absent.
            if (int.Parse(data["isnature"].ToString()) == 1)
            {
                Form.isnaturecheckbox.IsChecked = true;

                Form.SE.IsChecked = true;
            }
            else if (data["isdynamic"] != null && data["isdynamic"].ToString() == "1")
            {
                // isdynamic is compared as the string "1", so a value like "01" falls through to
                // SS.
                Form.ZD.IsChecked = true;
            }
            else
            {
                Form.SS.IsChecked = true;
            }
        }
        #endregion

        #region constructor
        public SetNewAcPeriodAction(SetNewAcPeriodForm form)
            : base(form)
        {
         
        }
        public SetNewAcPeriodAction()
            : base()
        { }
        #endregion
        protected override SetNewAcPeriodForm CreateForm()
        {
            return GamlReader.LoadForm<SetNewAcPeriodForm>("AC/SetNewAcPeriod.gaml");
        }
    }
}
