/*
 * Supplies the e-shop registration-and-binding page. It loads the form from a GAML layout and
 * gives the base action the form's company name and password text, and the base action holds the
 * rest of the behaviour. Both constructors defer to the base, one of them with a form that already
 * exists.
 */
using CarpaServer.Other.EShop.Proxy;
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
    public class EshopRegisterBindAction : EshopRegisterBindActionBase<EshopRegisterBindForm>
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

        protected override string CompanyNameText
        {
            get { return Form.CompanyName.Text; }
        }

        /// <summary>
        /// The value is read from the form on every access, so the base always gets the text as it
        /// stands at that moment.
        /// </summary>
        protected override string PassWordText
        {
            get { return Form.PassWord.Text; }
        }
    }
}
