using CarpaServer.ShopExchange.Proxy;
using System;
using System.Windows.Controls;
using SelneFen.Common;
using Carpa.Net;
using SelneFen;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using Galbenia.Windows.Common;
using Carpa.Collections;
using CarpaClient.Other.EShop;
namespace SelneFen.Other.EShop
{
    public class EshopRegisterBindAction : PageAction<EshopRegisterBindForm, EshopRegisterBindServiceProxy>
    {
        public EshopRegisterBindAction(EshopRegisterBindForm form)
            : base(form)
        {
        }

        public EshopRegisterBindAction()
        {
        }

        protected override EshopRegisterBindForm CreateForm()
        {
            return GamlReader.LoadForm<EshopRegisterBindForm>("Other/EShop/EshopRegisterBind.gaml");
        }

        public override void Initialize()
        {
            base.Initialize();
        }

        public void login(object sender, EventArgs e) {
            ProductRegister();
        }

        public void EnterPress(object sender, EnterPressEventArgs e)
        {
            ProductRegister();
        }

        void ProductRegister() {
            UIUtils.CheckError((String.IsNullOrEmpty(Form.PassWord.Text.Trim())
                || String.IsNullOrEmpty(Form.CompanyName.Text.Trim())),
                "公司名称和密码都不能为空！");
            Service.PorductRegister(Form.SaveData(), delegate(IHashObject result)
            {
                string tipMsg = result.GetValue<string>("msg", string.Empty);
                if (result.GetValue<int>("code", 0) != 0)
                {
                    tipMsg = "产品绑定失败，原因：" + tipMsg;
                }
                MessageBox.Show(tipMsg, delegate()
                {
                    if (result.GetValue<int>("code") == 0)
                    {
                        Form.Close();
                    }
                });
            });

        }
    }
}
