// Written after SelneFen.Other.EShop.EshopRegisterBindAction: its binding (login, EnterPress, ProductRegister) moved here so that CarpaClient.ShopExchange.EshopRegisterBindAction, the bind page of the other generation, shares it instead of copying it.
using System;
using Carpa.Collections;
using CarpaServer.ShopExchange.Proxy;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;

namespace SelneFen.Other.EShop
{
    /// <summary>
    /// Binds this product to a shop account: the company name and password go to the server's
    /// PorductRegister; its message is shown, and on code 0 the page ends (Registered).
    /// </summary>
    public abstract class EshopRegisterBindActionBase<TForm> : PageAction<TForm, EshopRegisterBindServiceProxy>
        where TForm : Form
    {
        protected EshopRegisterBindActionBase(TForm form)
            : base(form)
        {
        }

        protected EshopRegisterBindActionBase()
        {
        }

        /// <summary>
        /// The company name and the password as the form holds them.
        /// </summary>
        protected abstract string CompanyNameText { get; }

        protected abstract string PassWordText { get; }

        public void login(object sender, EventArgs e) {
            ProductRegister();
        }

        public void EnterPress(object sender, EnterPressEventArgs e)
        {
            ProductRegister();
        }

        void ProductRegister() {
            UIUtils.CheckError((String.IsNullOrEmpty(PassWordText.Trim())
                || String.IsNullOrEmpty(CompanyNameText.Trim())),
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
                        Registered();
                    }
                });
            });

        }

        /// <summary>
        /// After a successful binding: the page closes.
        /// </summary>
        protected virtual void Registered()
        {
            Form.Close();
        }
    }
}
