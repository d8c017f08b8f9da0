/*
 * Drives a dialog that picks one product field and a new value for it, to be applied in bulk to
 * the products in the current query result. Initialize fills the field dropdown from a fixed list
 * filtered by user and system settings, and each change of field calls clearPanelDisplay and then
 * setPanelDisplay, so only the matching value editor is shown. doConfirm asks the user to confirm,
 * and only then does doSave pack the chosen field and value into returnData, stypeid and
 * ifTextFirst before the form closes with DoOk. The handlers in the A8 region fill the default
 * stock, inventory type and base unit selectors, either from an exact lookup on the service or
 * from a modal selector page. The isEnter and isiEnter flags let an Enter handler make the next
 * call of the matching select handler return without opening a selector.
 */
using System;
using System.IO;
using System.Windows;
using System.Windows.Browser;
using System.Windows.Controls;
using Carpa.Collections;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using CarpaClient.ReportSelectorBase;
using Primitives = Galbenia.Windows.Controls.Primitives;
using Galbenia.Windows.Gaml;
using CarpaClient.Plug;
using CarpaClient.Utils;
using CarpaServer.Base;
using CarpaServer.Base.Proxy;
using Carpa.Silverlight;
using System.ComponentModel;

namespace CarpaClient.Base
{
	/// <summary>
    /// 批量修改基础资料Action
    /// </summary>
    public class BatchRevisePtypeLineAction : ReportBasePager<BatchRevisePtypeLineForm, BatchRevisePtypeLineServiceProxy>
    {
        /// <summary>
        /// 返回数据集
        /// </summary>
        public IHashObject returnData { get; set; }
        /// <summary>
        /// Branch id for a default-stock change. doSave sets it to the Stype value when produceName
        /// is "A8", to the fixed "00001" otherwise, and to empty for every other field.
        /// </summary>
        public string stypeid { get; set; }
        /// <summary>
        /// Set by doSave: true when the first name row (textFirst) supplied the value, false when
        /// the second row (FirtText) did. It is reset to true on every save, so non-name fields
        /// always report true.
        /// </summary>
        public bool ifTextFirst
        {
            get;
            set;
        }
        /// <summary>
        /// Raised by doKEnterPress so that the next doSelectDefaultstock call only lowers it,
        /// instead of showing the branch warning or opening a second stock selector.
        /// </summary>
        private bool isEnter = false;
        /// <summary>
        /// Same role as isEnter, for the inventory-type pair doiEnterPress and
        /// doSelectDefaultInventory.
        /// </summary>
        private bool isiEnter = false;

        public BatchRevisePtypeLineAction(BatchRevisePtypeLineForm form)
            : base(form)
        {
        }

        public BatchRevisePtypeLineAction()
        {
        }

        /// <summary>
        /// The control names used throughout this class, such as reviseFieldDrp, nameText, stockVP
        /// and the selectors, must exist in this layout file.
        /// </summary>
        protected override BatchRevisePtypeLineForm CreateForm()
        {
            return GamlReader.LoadForm<BatchRevisePtypeLineForm>("Base/BatchRevisePtypeLine.gaml");
        }

        public override void Initialize()
        {
            base.Initialize();
            this.doInitDropDown();
        }

        /// <summary>
        /// 初始化用户的DropDown
        /// </summary>
        private void doInitDropDown()
        {
            // Each entry is "code=label". The number before '=' is the value the rest of the class
            // casts to int and matches against ReviseField, which is why 20 is absent both here
            // and in the enum.
            string titles = "0=商品全名,1=商品简名,2=商品条码,3=商品规格,4=商品型号,5=商品拼音码,6=商品产地,7=商品备注,8=序列号位数,9=有效期（天）,10=启用条码,11=批号管理,12=服务商品,13=强制序列号管理,14=基本计量单位,15=销售默认单位,16=采购默认单位,17=存货默认单位,18=默认仓库,19=存货类型,21=停止采购,22=商品类别,23=商品品牌";

            string titles1 = string.Empty;
            // Entries are filtered by their label text, so changing a label here means changing
            // the matching Contains checks below as well.
            string[] list = titles.Split(',');
            // An entry is kept unless a setting switches its feature off. The serial fields need
            // mngSerial, batch management needs IfUseGoodsNumber, service products need
            // useserviceproduct equal to 1, the three default units need DoubleUnit, inventory
            // type needs UseAtypeFrom, and brand needs useLanvatoType.
            foreach (string k in list)
            {
                //按配置去掉不使用的字段
                if (!UserConfig.mngSerial && (k.Contains("序列号位数") || k.Contains("强制序列号管理")))
                    continue;
                if (!UserConfig.IfUseGoodsNumber && k.Contains("批号管理"))
                    continue;
                //不是服务商品去掉 
                if (SysData.useserviceproduct != 1 && k.Contains("服务商品"))
                    continue;
                if (!UserConfig.DoubleUnit && ( k.Contains("销售默认单位") || k.Contains("采购默认单位") || k.Contains("存货默认单位")))
                    continue;
                if (!SysData.UseAtypeFrom && k.Contains("存货类型"))
                    continue;
                if (!SysData.useLanvatoType && k.Contains("商品品牌"))
                    continue;
                // Kept entries are joined with a trailing comma, for example "0=…,1=…,", and that
                // last comma is cut off when the list is assigned.
                titles1 += k + ",";
            }

            // Cutting at the last comma drops the trailing separator. Entries 0 to 7 pass every
            // filter, so titles1 is never empty and LastIndexOf never returns -1 here.
            this.Form.reviseFieldDrp.ListItems = titles1.Substring(0, titles1.LastIndexOf(','));
            // SelectedIndex is a position, not a code. Entries 0 and 1 are never filtered out, so
            // position 1 is always code 1 (Name), which matches the setPanelDisplay(1) call below.
            this.Form.reviseFieldDrp.SelectedIndex = 1;//默认显示商品简称
            // Uses the same clear-then-set order as doFieldChange, so the dialog opens with only
            // the name editor visible.
            this.clearPanelDisplay();
            this.setPanelDisplay(1);


        }

        /// <summary>
        /// 当选择变化修改对应值控件的显示
        /// </summary>
        internal void doFieldChange(object sender, EventArgs e)
        {
            // With no selection the code falls back to 0, the FullName editor.
            int field = this.Form.reviseFieldDrp.Value == null ? 0 :(int)this.Form.reviseFieldDrp.Value;
            // Clearing first is required. setPanelDisplay only shows panels and raises limits, so
            // without this call the previous field's panel, Pycode's 500-byte limit or the taller
            // stock layout would stay in place.
            this.clearPanelDisplay();
            this.setPanelDisplay(field);
        }

        private void clearPanelDisplay()
        {
            // These are the default row heights. The KtypeId case under "A8" changes them to 32
            // and 25, and this line restores 60 and 0.
            this.Form.detailVP.Height = 60;
            this.Form.stockVP.Height = 0;
            this.Form.stockVP.IsVisible = false;
            this.Form.defaultstockText1.IsVisible = false;
            this.Form.ktypeSelectorV3.IsVisible = false;
            this.Form.ktypeSelectorA8.IsVisible = false;
            this.Form.inventorySelectorA8.IsVisible = false;
            this.Form.inventorySelectorV3.IsVisible = false;
            // Resets the branch selector. The stock and inventory lookups read the branch from the
            // form and refuse to open while it is empty.
            this.Form.Stype.Value = "";
            this.Form.Stype.Text = "";
            // The first name row is the default choice, and doSave checks textFirst before
            // FirtText.
            this.Form.textFirst.IsChecked = true;
            this.Form.FirtText.IsChecked = false;
            //名称控件第一个
            this.Form.textFullName1.Text = string.Empty;
            // 200 bytes is the limit for every name-type field except Pycode, which
            // setPanelDisplay raises to 500.
            this.Form.textFullName1.MaxByteLength = 200;
            this.Form.nameTextDrp1.SelectedIndex = 1;
            //名称控件第二个
            this.Form.textFullName2.Text = string.Empty;
            this.Form.textFullName2.MaxByteLength = 200;
            this.Form.nameTextDrp2.SelectedIndex = 1;
            //序列号控件
            this.Form.serialcount.Text = "0";
            //是否启用控件
            this.Form.isUseRbtn.SelectedIndex = 0;
            //基本计量单位
            this.Form.BaseUnit.Value = "";
            this.Form.BaseUnit.Text = "";
            //计量单位 
            this.Form.defaultunitdrp.SelectedIndex = 0;
            //默认仓库
            this.Form.ktypeSelectorV3.Value = "";
            this.Form.ktypeSelectorA8.Text = "";
            this.Form.ktypeSelectorA8.Value = "";
            //停止采购
            this.Form.isstopbuyRbtn.SelectedIndex = 0;
            //存货类型
            this.Form.inventorySelectorA8.Value = "";
            this.Form.inventorySelectorA8.Text = "";
            this.Form.inventorySelectorV3.Value = "";
            //清除panel的Visible 
            foreach (IControl c in this.Form.Controls)
            {
                if (c is HPanel)
                {
                    if ((c as HPanel).Name.Contains("Text"))
                    {
                        (c as HPanel).IsVisible = false;
                    }
                }
            }

        }

        private void setPanelDisplay(int field)
        {
            // Shows the editor for the field code. The eight name-type fields share the name rows
            // and differ only in the entry selected in both row dropdowns, for example code 3
            // selects index 3 in each.
            switch (field)
            {
                case (int)BatchRevisePtypeLineAction.ReviseField.FullName:
                    this.Form.nameText.IsVisible = true;
                    this.Form.nameTextDrp1.SelectedIndex = 0;//商品全名
                    this.Form.nameTextDrp2.SelectedIndex = 0;
                    break;
                case (int)BatchRevisePtypeLineAction.ReviseField.Name:
                    this.Form.nameText.IsVisible = true;
                    this.Form.nameTextDrp1.SelectedIndex = 1;//商品简名
                    this.Form.nameTextDrp2.SelectedIndex = 1;
                    break;
                case (int)BatchRevisePtypeLineAction.ReviseField.EntryCode:
                    this.Form.nameText.IsVisible = true;
                    this.Form.nameTextDrp1.SelectedIndex = 2;//商品条码
                    this.Form.nameTextDrp2.SelectedIndex = 2;
                    break;
                case (int)BatchRevisePtypeLineAction.ReviseField.Standard:
                    this.Form.nameText.IsVisible = true;
                    this.Form.nameTextDrp1.SelectedIndex = 3;//商品规格
                    this.Form.nameTextDrp2.SelectedIndex = 3;
                    break;
                case (int)BatchRevisePtypeLineAction.ReviseField.Type:
                    this.Form.nameText.IsVisible = true;
                    this.Form.nameTextDrp1.SelectedIndex = 4;//商品型号
                    this.Form.nameTextDrp2.SelectedIndex = 4;
                    break;
                case (int)BatchRevisePtypeLineAction.ReviseField.Pycode:
                    this.Form.nameText.IsVisible = true;
                    // Pinyin codes get 500 bytes instead of 200, and the next clearPanelDisplay
                    // call puts 200 back.
                    this.Form.textFullName1.MaxByteLength = 500;
                    this.Form.textFullName2.MaxByteLength = 500;
                    this.Form.nameTextDrp1.SelectedIndex = 5;//商品拼音码
                    this.Form.nameTextDrp2.SelectedIndex = 5;
                    break;
                case (int)BatchRevisePtypeLineAction.ReviseField.Area:
                    this.Form.nameText.IsVisible = true;
                    this.Form.nameTextDrp1.SelectedIndex = 6;//商品产地
                    this.Form.nameTextDrp2.SelectedIndex = 6;
                    break;
                case (int)BatchRevisePtypeLineAction.ReviseField.Comment:
                    this.Form.nameText.IsVisible = true;
                    this.Form.nameTextDrp1.SelectedIndex = 7;//商品备注
                    this.Form.nameTextDrp2.SelectedIndex = 7;
                    break;
                // Serial number length and shelf life share the serialcount editor, and each case
                // sets its own limits: at most 50 here, and 0 to 9999 for shelf life.
                case (int)BatchRevisePtypeLineAction.ReviseField.SerialCount:
                    this.Form.serialText.IsVisible = true;
                    this.Form.serialcount.MaxValue = 50;
                    this.Form.serialcount.DecimalPrecision = 2;
                    this.Form.serialcount.DecimalScale = 0;
                    break;
                case (int)BatchRevisePtypeLineAction.ReviseField.UseFullifeDay:
                    this.Form.serialText.IsVisible = true;
                    this.Form.serialcount.MaxValue = 9999;
                    this.Form.serialcount.MinValue = 0;
                    this.Form.serialcount.DecimalPrecision = 4;
                    this.Form.serialcount.DecimalScale = 0;
                    break;
                // The four management switches share one yes/no radio group, isUseRbtn, and doSave
                // reads it for all four.
                case (int)BatchRevisePtypeLineAction.ReviseField.IfUseEntryCode:
                case (int)BatchRevisePtypeLineAction.ReviseField.IfUseGoodsNum:
                case (int)BatchRevisePtypeLineAction.ReviseField.IsService:
                case (int)BatchRevisePtypeLineAction.ReviseField.IfSerial:
                    this.Form.manageText.IsVisible = true;
                    break;
                case (int)BatchRevisePtypeLineAction.ReviseField.BaseUnitId:
                    this.Form.baseunitText.IsVisible = true;
                    break;
                case (int)BatchRevisePtypeLineAction.ReviseField.SaleUnitId:
                case (int)BatchRevisePtypeLineAction.ReviseField.BuyUnitId:
                case (int)BatchRevisePtypeLineAction.ReviseField.StockUnitId:
                    this.Form.defaultunitText.IsVisible = true;
                    break;
                case (int)BatchRevisePtypeLineAction.ReviseField.KtypeId:
                    this.Form.defautstockText2.IsVisible = true;
                    // Under "A8" a stock is chosen within a branch, so the branch row (stockVP) is
                    // shown and the detail row shrinks from 60 to 32 to make room. Other products
                    // choose a stock directly in the V3 selector.
                    if (AppUtilsClient.produceName == "A8")
                    {
                        this.Form.stockVP.IsVisible = true;
                        this.Form.defaultstockText1.IsVisible = true;
                        this.Form.stockVP.Height = 25;
                        this.Form.detailVP.Height = 32;
                        this.Form.ktypeSelectorA8.IsVisible = true;
                    }
                    else
                    {
                        this.Form.defaultstockText1.IsVisible = false;
                        this.Form.ktypeSelectorV3.IsVisible = true;
                    }
                    break;
                case (int)BatchRevisePtypeLineAction.ReviseField.InventoryType:
                    this.Form.defautinventoryText.IsVisible = true;
                    this.Form.defaultstockText1.IsVisible = false;
                    this.Form.inventorySelectorV3.IsVisible = true;
                    // Category and brand panels are hidden explicitly in these cases because their
                    // names lack "Text", so the clearing loop never reaches them.
                    this.Form.defaultptypecategory.IsVisible = false;
                    this.Form.defaultptypelanvato.IsVisible = false;
                    break;
                case (int)BatchRevisePtypeLineAction.ReviseField.StopBuy:
                    this.Form.stopbuyText.IsVisible = true;
                    this.Form.defaultptypecategory.IsVisible = false;
                    this.Form.defaultptypelanvato.IsVisible = false;
                    break;

                case (int)BatchRevisePtypeLineAction.ReviseField.ptypecategoryid:
                    this.Form.defaultptypecategory.IsVisible = true;
                    this.Form.defaultptypelanvato.IsVisible = false;
                    break;
                case (int)BatchRevisePtypeLineAction.ReviseField.ptypelanvatoid:
                    this.Form.defaultptypelanvato.IsVisible = true;
                    this.Form.defaultptypecategory.IsVisible = false;
                    break;
                // Any code without a case falls back to the name editor.
                default:
                    this.Form.nameText.IsVisible = true;
                    break;
            }
        }

        /// <summary>
        /// 数据验证和拆包
        /// </summary>
        private bool doSave()
        {
            // Without a selected field nothing is packed and false is returned, so the confirm
            // callback does not close the form.
            if (string.IsNullOrEmpty(this.Form.reviseFieldDrp.Text) || this.Form.reviseFieldDrp.Value == null)
                return false;

            // A new HashObject is built on each save, so values from an earlier confirm cannot
            // carry over.
            this.returnData = new HashObject();
            // FieldName is the ReviseField member name for the code, for example 18 gives
            // "KtypeId". FieldCode keeps the number itself.
            this.returnData["FieldName"] =
                Enum.GetName(typeof(ReviseField), this.Form.reviseFieldDrp.Value);
            this.returnData["FieldCode"] = this.Form.reviseFieldDrp.Value;
            // Text and value start empty, so both keys are present even when the selected case
            // leaves them unset.
            this.returnData["FieldText"] = string.Empty;
            this.returnData["FieldValue"] = string.Empty;
            this.stypeid = string.Empty;
            this.ifTextFirst = true;
            switch ((int)this.Form.reviseFieldDrp.Value)
            {
                case (int)BatchRevisePtypeLineAction.ReviseField.FullName:
                case (int)BatchRevisePtypeLineAction.ReviseField.Name:
                case (int)BatchRevisePtypeLineAction.ReviseField.EntryCode:
                case (int)BatchRevisePtypeLineAction.ReviseField.Standard:
                case (int)BatchRevisePtypeLineAction.ReviseField.Type:
                case (int)BatchRevisePtypeLineAction.ReviseField.Pycode:
                case (int)BatchRevisePtypeLineAction.ReviseField.Area:
                case (int)BatchRevisePtypeLineAction.ReviseField.Comment:
                    // Reads whichever name row's radio is checked; if neither is checked, both
                    // values stay empty. FieldValue here is the entry chosen in that row's field
                    // dropdown, and FieldText is the typed text.
                    if ((bool)this.Form.textFirst.IsChecked)
                    {
                        this.ifTextFirst = true;
                        this.returnData["FieldText"] = this.Form.textFullName1.Text;
                        this.returnData["FieldValue"] = this.Form.nameTextDrp1.Value;
                    }
                    else if ((bool)this.Form.FirtText.IsChecked)
                    {
                        this.ifTextFirst = false;
                        this.returnData["FieldText"] = this.Form.textFullName2.Text;
                        this.returnData["FieldValue"] = this.Form.nameTextDrp2.Value;
                    }

                    break;
                case (int)BatchRevisePtypeLineAction.ReviseField.SerialCount:
                case (int)BatchRevisePtypeLineAction.ReviseField.UseFullifeDay:
                    // The number is passed as its text in both slots.
                    this.returnData["FieldText"] = this.Form.serialcount.Text;
                    this.returnData["FieldValue"] = this.Form.serialcount.Text;
                    break;
                case (int)BatchRevisePtypeLineAction.ReviseField.IfUseEntryCode:
                case (int)BatchRevisePtypeLineAction.ReviseField.IfUseGoodsNum:
                case (int)BatchRevisePtypeLineAction.ReviseField.IsService:
                case (int)BatchRevisePtypeLineAction.ReviseField.IfSerial:
                    this.returnData["FieldText"] = this.Form.isUseRbtn.Text;
                    this.returnData["FieldValue"] = this.Form.isUseRbtn.Value;
                    break;
                case (int)BatchRevisePtypeLineAction.ReviseField.BaseUnitId:
                    this.returnData["FieldText"] = this.Form.BaseUnit.Text;
                    this.returnData["FieldValue"] = this.Form.BaseUnit.Value;
                    break;
                case (int)BatchRevisePtypeLineAction.ReviseField.SaleUnitId:
                case (int)BatchRevisePtypeLineAction.ReviseField.BuyUnitId:
                case (int)BatchRevisePtypeLineAction.ReviseField.StockUnitId:
                    this.returnData["FieldText"] = this.Form.defaultunitdrp.Text;
                    this.returnData["FieldValue"] = this.Form.defaultunitdrp.Value;
                    break;
                case (int)BatchRevisePtypeLineAction.ReviseField.KtypeId:
                    // Under "A8" the stock belongs to the branch chosen in Stype. Otherwise branch
                    // "00001" is used, and the value comes from the V3 selector.
                    if (AppUtilsClient.produceName == "A8")//判定是否是A8
                    {
                        stypeid = this.Form.Stype.Value.ToString();

                        this.returnData["FieldText"] = this.Form.ktypeSelectorA8.Text;
                        this.returnData["FieldValue"] = this.Form.ktypeSelectorA8.Value;
                    }
                    else//非A8产品（分支机构默认为00001）
                    {
                        stypeid = "00001";
                        this.returnData["FieldText"] = this.Form.ktypeSelectorV3.Text;
                        this.returnData["FieldValue"] = this.Form.ktypeSelectorV3.Value;
                    }
                    break;
                case (int)BatchRevisePtypeLineAction.ReviseField.InventoryType:
                    // Inventory type and brand run an empty-text check with a message before their
                    // values are copied. Category has no such check.
                    UIUtils.CheckError(string.IsNullOrEmpty(this.Form.inventorySelectorV3.Text),
                        "存货类型不能为空！");
                    this.returnData["FieldText"] = this.Form.inventorySelectorV3.Text;
                    this.returnData["FieldValue"] = this.Form.inventorySelectorV3.Value;
                    break;
                case (int)BatchRevisePtypeLineAction.ReviseField.StopBuy:
                    this.returnData["FieldText"] = this.Form.isstopbuyRbtn.Text;
                    this.returnData["FieldValue"] = this.Form.isstopbuyRbtn.Value;
                    break;
                case (int)ReviseField.ptypecategoryid:
                    this.returnData["FieldText"] = this.Form.selectptypecategory.Text;
                    this.returnData["FieldValue"] = this.Form.selectptypecategory.Value;
                    break;
                case (int)ReviseField.ptypelanvatoid:
                    UIUtils.CheckError(string.IsNullOrEmpty(this.Form.selectptypelanvato.Text),
                 "商品品牌不能为空！");
                    this.returnData["FieldText"] = this.Form.selectptypelanvato.Text;
                    this.returnData["FieldValue"] = this.Form.selectptypelanvato.Value;
                    break;

            }
            return true;
        }

        /// <summary>
        /// 确定按钮事件
        /// </summary>
        internal void doConfirm(object sender, EventArgs e)
        {
            // 验证返回值
            IHashObject data = this.Form.SaveData(false, true);

            // The message names the chosen field through SelectedText. It warns that every record
            // in the current query result will change and that stopped records are skipped.
            string message = string.Format("1.您确认批量修改【{0}】字段为新赋予的值吗？\n\n 2.“确定”将会批量修改本次查询结果界面里的所有基础资料，\n\n请慎重选择！\n\n3.停用资料不执行批量修改！"
                , this.Form.reviseFieldDrp.SelectedText);
            // Packing and closing happen only inside the OK callback, so cancelling leaves
            // returnData untouched and the form open.
            MessageBoxConfirm.ConfirmOk(
                message,
                new MessageBoxConfirm.MessageBoxConfirmOkHandler(delegate()
                {
                    // DoOk runs only when doSave returns true.
                    if (this.doSave())
                        this.Form.DoOk();
                }));
        }

        #region A8产品相关

        /// <summary>
        /// Handles Enter in the default-stock box. Under "A8" it requires a branch, then tries an
        /// exact match on the typed text before falling back to the selector. Under "V3" it rejects
        /// a stopped stock by name.
        /// </summary>
        internal void doKEnterPress(object sender, EnterPressEventArgs e)
        {

            if (((this.Form.Stype.Value == null || this.Form.Stype.Text == "")) && AppUtilsClient.produceName == "A8")
            {
                Galbenia.Windows.Common.MessageBox.Show("请先选择分支机构后再选择默认仓库！");

            }
            else
            {
                // Raised before the lookup so that the following doSelectDefaultstock call is
                // skipped once.
                isEnter = true;
                IHashObject data = this.Form.SaveData();
                if (AppUtilsClient.produceName == "A8")
                {
                    HashObject pageParams1 = new HashObject();
                    pageParams1["OperateType"] = "stockselecter";
                    pageParams1["OperatorId"] = UserInfo.UserID;
                    // The branch id from the form data goes both to the selector page and to
                    // IsPrecise below.
                    pageParams1["STypeID"] = data.GetValue<string>("stypeid");
                    pageParams1["typename"] = "";
                    pageParams1["isson"] = 0;
                    pageParams1["isstop"] = 0;
                    pageParams1["islimit"] = 1;
                    // Unlike the button path, this passes the typed text as the filter, so the
                    // selector opens narrowed to it.
                    pageParams1["filter"] = this.Form.ktypeSelectorA8.Text;
                    pageParams1["isselectfather"] = "0";
                    pageParams1["selectortype"] = "vk";
                    pageParams1["typeid"] = "00000";
                    pageParams1["isnext"] = "1";
                    pageParams1["flag"] = "1";
                    pageParams1["rsprocedurename"] = "Web_DefaultStock";

                    // A true "state" means the lookup found a stock, and its typeid and fullname
                    // are copied directly. A missing state counts as false and opens the selector.
                    IHashObject request = this.Service.IsPrecise(data.GetValue<string>("stypeid"), this.Form.ktypeSelectorA8.Text);

                    if (request.GetValue<bool>("state", false))
                    {
                        this.Form.ktypeSelectorA8.Value = request["typeid"];
                        this.Form.ktypeSelectorA8.Text = request.GetValue<string>("fullname", "");

                    }
                    else
                    {
                        //弹出选户选择器选择
                        PageAction action1
                            = CarpaClient.Plug.ObjectFactory.Create<PageAction>(typeof(RSSingleAction));
                        action1.PageParams = pageParams1;
                        action1.ExecuteModal();

                        // The Ok handler copies the chosen row's typeid and fullname into the A8
                        // stock selector.
                        action1.Form.Ok += delegate(object sender1, CancelEventArgs e1)
                        {
                            IHashObject returnData
                                = ((RSSingleAction)action1).RowData;
                            this.Form.ktypeSelectorA8.Value = returnData["typeid"];
                            this.Form.ktypeSelectorA8.Text = returnData.GetValue<string>("fullname", "");
                        };

                    }
                }

                else if (AppUtilsClient.produceName == "V3")
                {
                    string stockname = this.Form.ktypeSelectorV3.Text;

                    // A stopped stock is refused: the box is cleared and refocused so that another
                    // stock must be entered.
                    if (this.Service.isStop(stockname))
                    {
                        Galbenia.Windows.Common.MessageBox.Show("录入的仓库[" + stockname + "]已经停用,不能录入");

                        this.Form.ktypeSelectorV3.Text = "";
                        this.Form.ktypeSelectorV3.Value = "";
                        this.Form.ktypeSelectorV3.Focus();

                    }

                }


            }


        }
        /// <summary>
        /// Button path for choosing a default stock. When isEnter is set it only lowers the flag,
        /// so a stock already handled by Enter does not open a second selector.
        /// </summary>
        internal void doSelectDefaultstock(object sender, EventArgs e)
        {

            if (isEnter)
            {
                isEnter = false;
            }

            else if (((this.Form.Stype.Value == "" || this.Form.Stype.Text == "") && AppUtilsClient.produceName == "A8"))
            {
                Galbenia.Windows.Common.MessageBox.Show("请先选择分支机构后再选择默认仓库！");

            }

            else
            {

                IHashObject data = this.Form.SaveData();

                HashObject pageParams1 = new HashObject();
                pageParams1["OperateType"] = "stockselecter";
                pageParams1["OperatorId"] = UserInfo.UserID;
                pageParams1["STypeID"] = data.GetValue<string>("stypeid");
                pageParams1["typename"] = "";
                pageParams1["isson"] = 0;
                pageParams1["isstop"] = 0;
                pageParams1["islimit"] = 1;
                // An empty filter makes the selector list every stock for the branch.
                pageParams1["filter"] = "";
                pageParams1["isselectfather"] = "0";
                pageParams1["selectortype"] = "vk";
                pageParams1["typeid"] = "00000";
                pageParams1["isnext"] = "1";
                pageParams1["flag"] = "1";
                pageParams1["rsprocedurename"] = "Web_DefaultStock";
                PageAction action1
                    = CarpaClient.Plug.ObjectFactory.Create<PageAction>(typeof(CarpaClient.ReportSelectorBase.RSSingleAction));
                action1.PageParams = pageParams1;
                action1.ExecuteModal();

                action1.Form.Ok += delegate(object sender1, CancelEventArgs e1)
                {
                    IHashObject returnData
                        = ((RSSingleAction)action1).RowData;
                    this.Form.ktypeSelectorA8.Value = returnData["typeid"];
                    this.Form.ktypeSelectorA8.Text = returnData.GetValue<string>("fullname");
                };

            }



        }
        /// <summary>
        /// Stock and inventory type are chosen within a branch, so a branch change clears both.
        /// Under "A8" the A8 selectors are cleared, and otherwise the V3 ones.
        /// </summary>
        internal void doStypeChange(object sender, EventArgs e)
        {
            if (AppUtilsClient.produceName == "A8")
            {

                this.Form.ktypeSelectorA8.Value
                = "";
                this.Form.ktypeSelectorA8.Text
                = "";

                this.Form.inventorySelectorA8.Value
                    = "";
                this.Form.inventorySelectorA8.Text
                    = "";
            }

            else
            {

                this.Form.ktypeSelectorV3.Value
= "";
                this.Form.ktypeSelectorV3.Text
                = "";

                this.Form.inventorySelectorV3.Value
                    = "";
                this.Form.inventorySelectorV3.Text
                    = "";


            }




        }

        //基础计量单位选择

        internal void doBaseUnitSelect(object sender, EventArgs e)
        {


            // sender must be a SelectorEdit whose Tag names the selector page; a null Tag makes
            // ToString throw.
            SelectorEdit ctrl = (SelectorEdit)sender;
            string fill;
            // The typed text filters the selector only when Enter was pressed after the text was
            // edited. Otherwise the page opens unfiltered.
            if ((bool)ctrl.IsEnterPressed && ctrl.IsTextChanged)
                fill = ctrl.Text;
            else
                fill = "";

            

            ctrl.SelectorPageParams["filter"] = fill;
            ctrl.SelectorPageParams["isvisible"] = false;

            ctrl.SelectorPage = ctrl.Tag.ToString();

        }
        /// <summary>
        /// The event form's action must be a PtypeUnitSelectAction. Its ReturnData supplies
        /// fullname for the bound field and the Text, and unitsid for the Value.
        /// </summary>
        internal void doBaseUnitDataSelectorSelected(object sender, SelectorSelectedEventArgs e)
        {
            IHashObject data
                = ((e.Form.Action) as PtypeUnitSelectAction).ReturnData;
            SelectorEdit ctrl = (SelectorEdit)sender;

            // Writing through the data controller keeps the bound display field in line with the
            // visible text.
            ctrl.Form.DataController.SetValue(ctrl.DisplayField, data["fullname"].ToString());

            ctrl.Value
                = data["unitsid"].ToString();
            ctrl.Text
               = data["fullname"].ToString();
        }
        /// <summary>
        /// Inventory-type counterpart of doKEnterPress. Here a branch is required for every
        /// product, and a null SaveData result ends the handler.
        /// </summary>
        public void doiEnterPress(object sender, EnterPressEventArgs e)
        {

            if ((this.Form.Stype.Value == null || this.Form.Stype.Text == ""))
            {
                Galbenia.Windows.Common.MessageBox.Show("请先选择分支机构后再选择存货类型！");

            }



            else
            {
                // Raised before the lookup so that the following doSelectDefaultInventory call
                // only lowers it.
                isiEnter = true;
                IHashObject data = this.Form.SaveData();

                if (data == null) return;


                HashObject pageParams1 = new HashObject();
                pageParams1["OperateType"] = "Inventoryselecter";
                pageParams1["OperatorId"] = UserInfo.UserID;
                pageParams1["STypeID"] = data.GetValue<string>("stypeid");
                pageParams1["typename"] = "";
                pageParams1["isson"] = 0;
                pageParams1["isstop"] = 0;
                pageParams1["islimit"] = 1;
                pageParams1["filter"] = this.Form.inventorySelectorA8.Text;
                pageParams1["isselectfather"] = "0";
                pageParams1["selectortype"] = "pi";
                pageParams1["typeid"] = "00000";
                pageParams1["flag"] = "1";
                pageParams1["rsprocedurename"] = "Web_InventoryType";

                // Exact lookup on branch and typed text. A true state fills the selector directly;
                // otherwise the inventory-type selector opens, filtered by the typed text.
                IHashObject request = this.Service.IsIPrecise(data.GetValue<string>("stypeid", ""), this.Form.inventorySelectorA8.Text);


                if (request.GetValue<bool>("state", false))
                {
                    this.Form.inventorySelectorA8.Value = request["typeid"];
                    this.Form.inventorySelectorA8.Text = request.GetValue<string>("fullname");
                }
                else
                {
                    //弹出选户选择器选择
                    PageAction action1
                        = CarpaClient.Plug.ObjectFactory.Create<PageAction>(typeof(SInventoryTypeSelectorAction));
                    action1.PageParams = pageParams1;
                    action1.ExecuteModal();

                    action1.Form.Ok += delegate(object sender1, CancelEventArgs e1)
                    {
                        IHashObject returnData
                            = ((SInventoryTypeSelectorAction)action1).RowData;
                        this.Form.inventorySelectorA8.Value = returnData["typeid"];
                        this.Form.inventorySelectorA8.Text = returnData.GetValue<string>("fullname");
                    };
                }

            }

        }
        /// <summary>
        /// Button path for inventory type. It mirrors doSelectDefaultstock, using isiEnter and an
        /// unfiltered selector, and it requires a branch regardless of product.
        /// </summary>
        public void doSelectDefaultInventory(object sender, EventArgs e)
        {

           

            if (isiEnter)
            {
                isiEnter = false;
            }
            else if (((this.Form.Stype.Value == null || this.Form.Stype.Text == "")))
            {
                Galbenia.Windows.Common.MessageBox.Show("请先选择分支机构后再选择存货类型！");

            }


            else
            {

                IHashObject data = this.Form.SaveData();

                HashObject pageParams1 = new HashObject();
                pageParams1["OperateType"] = "Inventoryselecter";
                pageParams1["OperatorId"] = UserInfo.UserID;
                pageParams1["STypeID"] = data.GetValue<string>("stypeid");
                pageParams1["typename"] = "";
                pageParams1["isson"] = 0;
                pageParams1["isstop"] = 0;
                pageParams1["islimit"] = 1;
                // An empty filter lists every inventory type for the branch.
                pageParams1["filter"] = "";
                pageParams1["isselectfather"] = "0";
                pageParams1["selectortype"] = "pi";
                pageParams1["typeid"] = "00000";
                pageParams1["flag"] = "1";
                pageParams1["rsprocedurename"] = "Web_InventoryType";

                //弹出选户选择器选择
                PageAction action1
                    = CarpaClient.Plug.ObjectFactory.Create<PageAction>(typeof(SInventoryTypeSelectorAction));
                action1.PageParams = pageParams1;
                action1.ExecuteModal();

                action1.Form.Ok += delegate(object sender1, CancelEventArgs e1)
                {
                    IHashObject returnData
                        = ((SInventoryTypeSelectorAction)action1).RowData;
                    this.Form.inventorySelectorA8.Value = returnData["typeid"];
                    this.Form.inventorySelectorA8.Text = returnData.GetValue<string>("fullname");
                };

            }



        }



        #endregion

        /// <summary>
        /// 可修改的字段枚举
        /// </summary>
        private enum ReviseField
        {
            //名称相关可修改的
            FullName = 0,//商品全名
            /// <summary>
            /// Member values are the codes in the dropdown list built by doInitDropDown and the
            /// numbers that setPanelDisplay and doSave switch on. Renumbering a member breaks that
            /// link.
            /// </summary>
            Name = 1,    //商品简名	 
            EntryCode = 2,//商品条码
            Standard = 3,//商品规格
            Type = 4,//商品型号	
            Pycode = 5,//拼音码	
            Area  =6,//商品产地
            Comment =7,//备注
            //序列号相关
            SerialCount =8, //序列号位数
            UseFullifeDay = 9,  //有效期
            //管理1
            IfUseEntryCode = 10, //启用条码管理
            IfUseGoodsNum = 11, //批号管理
            IsService = 12,    //服务
            IfSerial = 13,    //序列号
            //计量单位
            BaseUnitId=14, //基本计量单位 
            SaleUnitId=15,//默认销售单位
            BuyUnitId =16 ,//默认采购单位
            StockUnitId = 17,//默认计量单位
            //仓库
            KtypeId=18 ,//默认仓库
            InventoryType=19,//存货类型
            // 采购相关可修改的
            StopBuy=21 ,//停止采购
            ptypecategoryid = 22,//商品类别
            ptypelanvatoid = 23,//商品品牌

        }
    }
}
