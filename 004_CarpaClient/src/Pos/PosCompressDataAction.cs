/*
 * Loads the data-packing form. When DoData fires, it sends the database name typed in the form,
 * plus two fixed arguments, to the service's CompressAllData call. The boolean result arrives in a
 * callback rather than as a return value.
 */
using System;

using Carpa.Collections;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Controls.Primitives;
using CarpaServer.Pos.Proxy;
using Galbenia.Windows.Gaml;
using CarpaClient.Plug;
using Carpa.Net;


namespace CarpaClient.Pos
{
    public class PosCompressDataAction : PageAction<PosCompressDataForm, PosCompressDataServiceProxy>
    {
        public override void Initialize()
        {
            base.Initialize();
        }
        #region event

        [Event]
        public void doAll(object sender, EventArgs e)
        {
        }

        [Event]
        public void doAdd(object sender, EventArgs e)
        {
        }

        [Event]
        public void DoData(object sender, EventArgs e) {
            IHashObject data = Form.SaveData();
            Service.CompressAllData(Form.database.Text, 2, 2
                , new WebServiceSucceedEventHandler<bool>(delegate(Boolean r)
            {
                if (r == true) MessageBox.Show("打包完成！");
                else UIUtils.CheckError(r != true, "打包过程中产生异常，打包失败！");
            })
            );
        }

        #endregion
        #region initialize
        public PosCompressDataAction(PosCompressDataForm form) : base(form) { }
        public PosCompressDataAction() { }
        protected override PosCompressDataForm CreateForm()
        {
            // The form is built from the layout stored in this GAML resource.
            return GamlReader.LoadForm<PosCompressDataForm>("Pos/PosCompressData.gaml");
        }
        #endregion
    }
}
