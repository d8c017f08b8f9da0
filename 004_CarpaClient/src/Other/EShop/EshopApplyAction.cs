/*
 * Runs an e-shop setup guide page: each step handler shows that step's image, title and
 * description on the shared form, and DoQwClick then opens the tool for whichever step is shown.
 * The title text set by the step handlers is the only state linking the two, so DoQwClick acts on
 * the step most recently selected. Every step after registration and shop authorization first
 * checks that an appkey has been registered.
 */
using System;
using System.Windows.Browser;
using Galbenia.Common;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Common;
using Galbenia.Windows.Gaml;

namespace CarpaClient.Other.EShop
{
    public class EshopApplyAction : PageAction<EshopApplyForm, CarpaServer.ShopExchange.Proxy.EshopApplyServiceProxy>
    {
        
        public override void Initialize()
        {
            base.Initialize();
        }
        
        /// <summary>
        /// Step handler for registration/binding. Like the six handlers below it, it overwrites the
        /// image, title and text on the form, and the title string it sets must match a case label
        /// in DoQwClick exactly.
        /// </summary>
        internal void register(object sender, System.EventArgs e)
        {
            Form.Image.Url = "Images/Eshop/注册.png";
            Form.title.Text = "注册/绑定";
            // The embedded \n breaks set the line wrapping of the description; editing the wording
            // means rebalancing them by hand.
            Form.text.Text = "新用户在使用店账通之前，需要先注册帐号，根据注册界面\n提示填写即可，带*为必填项；如果已经有店账通帐号，则\n选择账户绑定进行绑定。";
        }
        
        internal void authorize(object sender, System.EventArgs e)
        {
            Form.Image.Url = "Images/Eshop/网店授权.png";
            Form.title.Text = "网店授权";
            Form.text.Text = "需先登录店账通，在店账通系统里添加网店，再对网店进\n行授权才能使用；支持添加多个网店，支持淘宝、天猫、\n京东、阿里巴巴、苏宁易购、一号店、亚马逊、拍拍等主\n流电商平台。";
        }
        internal void basesync(object sender, System.EventArgs e)
        {
            Form.Image.Url = "Images/Eshop/同步信息.png";
            Form.title.Text = "基本信息同步";
            Form.text.Text = "将本地中的商品信息、仓库信息、职员信息同步到店账通\n基础资料中，同时，将店账通的物流公司下载至本地软件\n中作为往来单位。";
        }
         internal void relationship(object sender, System.EventArgs e)
        {
            Form.Image.Url = "Images/Eshop/对应关系设置.png";
            Form.title.Text = "对应关系设置";
            Form.text.Text = "为了能够在下载订单时准确获取本地商品信息，需要将网\n店的宝贝与本地商品信息设置对应关系；通过商品编码进\n行对应。";
         }
         internal void stocksync(object sender, System.EventArgs e)
        {
            Form.Image.Url = "Images/Eshop/同步库存.png";
            Form.title.Text = "同步库存";
            Form.text.Text = "将本地商品的虚拟库存量同步到网店的库存量，以到达\n网店跟本地库存量一致的目的。";
         }
         internal void setpass(object sender, System.EventArgs e)
        {
            Form.Image.Url = "Images/Eshop/订单下载设置.png";
            Form.title.Text = "过账配置设置";
            Form.text.Text = "为了正常下载网店订单，需要先设置订单中每个项对应\n到本地软件的科目信息;需对每一个网店进行设置。";
         }
         internal void orderdown(object sender, System.EventArgs e)
        {
            Form.Image.Url = "Images/Eshop/订单下载.png";
            Form.title.Text = "订单下载";
            Form.text.Text = "完成前面的操作后，就可以正常下载店账通里面的订单\n到本地软件的草稿中，可以进行单据过账、数据统计等\n各种操作和查询，最终实现线上线下的同步管理。";
         }

        /// <summary>
        /// Opens the tool for the step currently shown, chosen by the form's title text rather than
        /// by any stored step value.
        /// </summary>
        internal void DoQwClick(object sender, System.EventArgs e)
        {
            // There is no default case, so a title that matches no label (for example, one set
            // before any step handler has run) makes the click do nothing.
            switch (Form.title.Text)
            {
                case "注册/绑定":
                    EShopLoginAction eshopForm = new EShopLoginAction();
                    // Each step tool is a new action shown modally.
                    eshopForm.ExecuteModal();
                    break;
                case "网店授权":
                    // loginUrl hands the URL to a callback, which asks the hosting browser to open
                    // it in a new window.
                    new CarpaServer.Other.EShop.Proxy.EShopLoginServiceProxy().loginUrl(url => HtmlPage.Window.Invoke("open", url, "_blank"));
                    break;
                case "基本信息同步":
                    // If appkey() returns null or empty, UIUtils.CheckError is called with a
                    // prompt to register first; the same guard repeats in each remaining case.
                    UIUtils.CheckError(string.IsNullOrEmpty(new CarpaServer.Other.EShop.Proxy.EShopLoginServiceProxy().appkey()), "请先注册店账通!");
                    EshopUpdatePtypeAction updateAction = new EshopUpdatePtypeAction();
                    updateAction.ExecuteModal();
                    break;
                case "对应关系设置":
                    UIUtils.CheckError(string.IsNullOrEmpty(new CarpaServer.Other.EShop.Proxy.EShopLoginServiceProxy().appkey()), "请先注册店账通!");
                    EshopGoodsBaseInfoAction infoAction = new EshopGoodsBaseInfoAction();
                    infoAction.ExecuteModal();
                    break;
                case "同步库存":
                    UIUtils.CheckError(string.IsNullOrEmpty(new CarpaServer.Other.EShop.Proxy.EShopLoginServiceProxy().appkey()), "请先注册店账通!");
                    EshopGoodsStockUpdateAction updateAction1 = new EshopGoodsStockUpdateAction();
                    updateAction1.ExecuteModal();
                    break;
                case "过账配置设置":
                    UIUtils.CheckError(string.IsNullOrEmpty(new CarpaServer.Other.EShop.Proxy.EShopLoginServiceProxy().appkey()), "请先注册店账通!");
                    EshopItemConfigureAction action2 = new EshopItemConfigureAction();
                    action2.ExecuteModal();
                    break;
                case "订单下载":
                    UIUtils.CheckError(string.IsNullOrEmpty(new CarpaServer.Other.EShop.Proxy.EShopLoginServiceProxy().appkey()), "请先注册店账通!");
                    // Mode "D" is passed to the order-download page through its page parameters.
                    EShopOrderDownloadAction action3 = new EShopOrderDownloadAction() { PageParams = { { "Mode", "D" } } };
                    action3.ExecuteModal();
                    break;
            }
        }
        #region"构造函数"

        /// <summary>
        /// Wraps an existing form instance.
        /// </summary>
        public EshopApplyAction(EshopApplyForm form) : base(form)
        {

        }

        /// <summary>
        /// Leaves the form to the base class, which CreateForm can supply.
        /// </summary>
        public EshopApplyAction()
        {

        }

        #endregion

        #region"窗体生成"

        /// <summary>
        /// Builds the form from the EshopApply.gaml layout; the control names used above (Image,
        /// title, text) come from that file.
        /// </summary>
        protected override EshopApplyForm CreateForm()
        {
            return GamlReader.LoadForm<EshopApplyForm>("Other/EShop/EshopApply.gaml");
        }
        #endregion
    }
}
