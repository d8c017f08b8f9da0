/*
 * Binds a catalogue item to an online item and a supplier. Initialize copies the online item and
 * supplier from the page parameters onto the form. doConfirm gathers the form data and asks the
 * service whether the item is already bound. It then saves the data and closes the form once the
 * success message is dismissed.
 */
using System;
using Galbenia.Windows.Controls;
using CarpaServer.Belvovel.Proxy;
using Galbenia.Windows.Gaml;
using CarpaClient.Base;
using Galbenia.Windows.Common;
using Carpa.Collections;

namespace CarpaClient.Belvovel
{
    public class BelvoVelPtypeSelectAction : PageAction<BelvoVelPtypeSelectForm, BelvoVelPtypeSelectServiceProxy>
    {
        public override void Initialize()
        {
            base.Initialize();
            Form.OnLineFullname.Text = PageParams.GetValue<String>("onlinefullname");
            Form.OnLineID.Value = PageParams["onlineid"];
            //异品进货回填供货商信息
            Form.merchantname.Value = PageParams["merchantname"];
            Form.merchantid.Value = PageParams["merchantid"];

        }

        internal void doConfirm(object sender, EventArgs e)
        {
            var data = Form.SaveData();//PType表的数据
            Service.CheckBtypeIsBindPtype(data, result =>
            {
                // The message names the item, and names the supplier in brackets only when
                // merchantname is non-empty; a false check result is reported as an existing
                // binding.
                string resultMessage = string.Format("商品【{0}】已被供货商{1}绑定！", data.GetValue<string>("pfullname"), string.IsNullOrEmpty(data.GetValue<string>("merchantname")) ? "" : '【' + data["merchantname"].ToString() + '】');
                UIUtils.CheckError(!result, resultMessage);
                Service.Save(data, () =>
                {
                    // DoOk runs inside the message callback, so the form closes only after the
                    // user acknowledges the save.
                    MessageBox.Show("保存成功！", delegate
                    {
                        Form.DoOk();
                    });
                });
            });
        }

        public BelvoVelPtypeSelectAction(BelvoVelPtypeSelectForm form)
            : base(form)
        {
        }

        public BelvoVelPtypeSelectAction()
        {
        }

        protected override BelvoVelPtypeSelectForm CreateForm()
        {
            return GamlReader.LoadForm<BelvoVelPtypeSelectForm>("Belvovel/BelvoVelPtypeSelect.gaml");
        }

    }
}
