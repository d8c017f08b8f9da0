/*
 * Page action pairing FloatingImgTestForm with FloatingImgTestServiceProxy; its one behaviour of
 * its own is loading the form from a gaml layout file.
 */
namespace CarpaClient.Test
{
    //自动生成"FloatingImgTest"
    public class FloatingImgTestAction : Galbenia.Windows.Controls.PageAction<FloatingImgTestForm, CarpaServer.Test.Proxy.FloatingImgTestServiceProxy>
    {
        public override void Initialize()
        {
            base.Initialize();

            #region"FloatingImgTest"

            #endregion

        }
        #region 方法
        public FloatingImgTestAction(FloatingImgTestForm form)
            : base(form)
        {
        }
        public FloatingImgTestAction()
        {
        }
        protected override FloatingImgTestForm CreateForm()
        {
            // The form is not constructed directly but built by GamlReader from the layout file
            // Test/FloatingImgTest.gaml.
            return Galbenia.Windows.Gaml.GamlReader.LoadForm<FloatingImgTestForm>(@"Test/FloatingImgTest.gaml");
        }
        #endregion
        #region 事件

        #endregion
    }
}
