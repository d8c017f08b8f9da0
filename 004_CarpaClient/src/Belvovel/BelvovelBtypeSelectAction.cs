/*
 * Binds a platform merchant to a business partner. The merchant arrives through page parameters,
 * and confirm asks the service whether the chosen partner is already bound before saving.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Browser;
using CarpaClient.Plug;
using Galbenia.Windows.Common;
using Galbenia.Windows.Gaml;
using CarpaServer.Belvovel.Proxy;
using Carpa.Collections;
using Galbenia.Windows.Controls;
using MessageBox = Galbenia.Windows.Common.MessageBox;


namespace CarpaClient.Belvovel
{
    public class BelvovelBtypeSelectAction : PageAction<BelvovelBtypeSelectForm, BelvovelBtypeSelectServiceProxy>
    {
        //public_begin_userFunc
		public override void Initialize()
		{
			base.Initialize();
            // The merchant name and id are prefilled from the caller's parameters and go into
            // SaveData with the chosen partner.
            Form.MerchantName.Text = PageParams.GetValue<string>("merchantname");
            Form.Merchantid.Value = PageParams["merchantid"];
		}
        internal void doConfirm(Object sender, EventArgs e)
        {
            IHashObject data = Form.SaveData();
            Service.CheckBtypeIsBind(data,
                isBind =>
                {
                    // A partner that is already bound is reported and nothing is saved. Otherwise
                    // the save runs, and the form closes with OK after the success message is
                    // dismissed.
                    if (isBind)
                    {
                        UIUtils.CheckError(isBind, "此往来单位已被平台供货商绑定，需重新选择！");
                    }
                    else
                    {
                        Service.Save(data, () =>
                        {
                            MessageBox.Show("保存成功！", new MessageBoxShowClosedHandler(() =>
                            {
                                Form.DoOk();
                            }));
                        });

                    }

                }
                );

        }
		//public_end
		//Constructors
		public BelvovelBtypeSelectAction(BelvovelBtypeSelectForm form) : base(form)
		{
		}
		public BelvovelBtypeSelectAction()
		{
		}
		protected override BelvovelBtypeSelectForm CreateForm()
		{
			return GamlReader.LoadForm<BelvovelBtypeSelectForm>("Belvovel/BelvovelBtypeSelect.gaml");
		}
	}
}
