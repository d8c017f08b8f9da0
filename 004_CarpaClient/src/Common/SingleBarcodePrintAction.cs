using System;
using System.Collections;
using System.ComponentModel;
using Carpa;
using Carpa.Collections;
using Carpa.Net;
using Carpa.Silverlight;
using Carpa.Silverlight.Framework;
using Galbenia.Common;
using Galbenia.Windows;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using CarpaClient.Account;
using CarpaClient.Base;
using CarpaClient.Plug;
using CarpaServer.Common.Proxy;

namespace CarpaClient.Common
{
    // written after MultiBarcodePrintAction (its twin), SingleBarcodePrintForm and SingleBarcodePrintServiceProxy
    /// <summary>
    /// Single barcode printing: one product, picked by code or name, printed num times with the
    /// barcode the chosen rule makes from its unit, code, warehouse and price.
    /// </summary>
    public class SingleBarcodePrintAction : BarcodePrintActionBase<SingleBarcodePrintForm, SingleBarcodePrintServiceProxy>
    {
        public SingleBarcodePrintAction(SingleBarcodePrintForm form)
            : base(form)
        {
        }

        public SingleBarcodePrintAction()
        {
        }

        protected override SingleBarcodePrintForm CreateForm()
        {
            return GamlReader.LoadForm<SingleBarcodePrintForm>("Common/SingleBarcodePrint.gaml");
        }

        public override void Initialize()
        {
            base.Initialize();
            this.Form.btnprint.IsVisible = Limit.LIMIT_BARCODES_PRINT_PRINT;
            this.Form.stypeSel.IsVisible = SysData.IfSType;
            this.Form.stypename.Text = PageParams.GetValue<string>("sfullname");
            this.Form.stype.Value = PageParams.GetValue<string>("stypeid");
            this.Form.stypePanel.IsVisible = !string.IsNullOrEmpty(PageParams.GetValue<string>("sfullname"));
            isUse = SysData.IfUseEntryCodeEXT;
            this.Form.barcode.IsVisible = isUse;
            if (isUse)
            {
                // The default rule is the one marked isdefault.
                IList rules = (IList)ServerContext["drpDataSource"];
                for (int j = 0; j < rules.Count; j++)
                {
                    IHashObject data = (IHashObject)rules[j];
                    if (Convert.ToInt16(data["isdefault"]) == 1)
                    {
                        this.Form.barcode.SelectedIndex = j;
                        barcodeid = Convert.ToInt16(data["id"]);
                        break;
                    }
                }
                initialBarCodeList();
            }
        }

        public override bool PrintLimit()
        {
            return Limit.LIMIT_BARCODES_PRINT_PRINT;
        }

        protected override IHashObject GetPriceTitleList()
        {
            return Service.getPriceTitleList();
        }

        protected override IList GetCustonColumnByPtype()
        {
            return Service.GetCustonColumnByPtype();
        }

        protected override void initialBarCodeList()
        {
            if (isUse && barcodeid != 0)
            {
                Service.searchBarRules(barcodeid, alist =>
                {
                    ilist = alist;
                    lipsWords();
                    makePrintCode();
                });
            }
        }

        /// <summary>
        /// The product and label values of the form as one print row.
        /// </summary>
        private IHashObject rowData()
        {
            IHashObject data = new HashObject();
            data["typeid"] = this.Form.spid.Value;
            data["usercode"] = this.Form.UserCode.Text;
            data["fullname"] = this.Form.PtypeName.Text;
            data["name"] = this.Form.code.Text;
            data["price"] = this.Form.price.Text;
            data["printbarcode"] = this.Form.printcode.Text;
            data["standard"] = this.Form.standard.Text;
            data["area"] = this.Form.area.Text;
            data["qty"] = this.Form.num.Text;
            data["type"] = this.Form.Type.Text;
            data["usefullifeday"] = this.Form.Usefullifeday.Text;
            data["itemname"] = this.Form.selectCustomItemtype.Text;
            data["pricklename"] = this.Form.prickle.Text;
            data["prickleusercode"] = this.Form.prinklecode.Value;
            data["stockusercode"] = this.Form.storageusercode.Value;
            data["entrycode"] = this.Form.name.Text;
            return data;
        }

        /// <summary>
        /// With a rule, the printed barcode is made from the row's values; a missing value leaves it empty.
        /// </summary>
        private void makePrintCode()
        {
            if (!isUse || ilist == null) return;
            IHashObject data = rowData();
            this.Form.printcode.Text = dataIsNullOrEmpty(data) ? "" : printBarCode(data, 1);
        }

        private void clearProduct()
        {
            this.Form.spid.Value = "";
            this.Form.UserCode.Text = "";
            this.Form.PtypeName.Text = "";
            this.Form.name.Text = "";
            this.Form.code.Text = "";
            this.Form.standard.Text = "";
            this.Form.area.Text = "";
            this.Form.Type.Text = "";
            this.Form.Usefullifeday.Text = "";
            this.Form.prickle.Text = "";
            this.Form.prinklecode.Value = "";
            this.Form.price.Text = "";
            this.Form.printcode.Text = "";
        }

        private void print(bool config)
        {
            IList rows = new ArrayList();
            rows.Add(rowData());
            BarcodePrint print = this.Form.barcodePrint;
            pritRows(print, rows);
            if (config) print.Config(); else print.Print();
        }

        public void onChange(object sender, EventArgs e)
        {
            dropOnChange(sender, e);
        }

        /// <summary>
        /// A product picked by code or name fills the product fields from the server.
        /// </summary>
        public void doSelectedCodeOrName(object sender, SelectorSelectedEventArgs e)
        {
            string id = Convert.ToString(((SelectorEdit)sender).Value);
            if (string.IsNullOrEmpty(id)) return;
            Service.GetProductInfo(id, Convert.ToString(this.Form.stype.Value), ptype =>
            {
                this.Form.spid.Value = ptype.GetValue<string>("typeid");
                this.Form.UserCode.Value = ptype.GetValue<string>("typeid");
                this.Form.UserCode.Text = ptype.GetValue<string>("usercode");
                this.Form.PtypeName.Value = ptype.GetValue<string>("typeid");
                this.Form.PtypeName.Text = ptype.GetValue<string>("fullname");
                this.Form.name.Text = ptype.GetValue<string>("entrycode");
                this.Form.code.Text = ptype.GetValue<string>("name");
                this.Form.standard.Text = ptype.GetValue<string>("standard");
                this.Form.area.Text = ptype.GetValue<string>("area");
                this.Form.Type.Text = ptype.GetValue<string>("type");
                this.Form.Usefullifeday.Text = ptype.GetValue<string>("usefullifeday");
                this.Form.preprice.Value = ptype.GetValue<string>("priceSettings");
                if (!isUse) this.Form.printcode.Text = ptype.GetValue<string>("entrycode");
                makePrintCode();
            });
        }

        /// <summary>
        /// A cleared code or name clears the product.
        /// </summary>
        public void onChangeUsercode(object sender, EventArgs e)
        {
            if (string.IsNullOrEmpty(((SelectorEdit)sender).Text)) clearProduct();
        }

        /// <summary>
        /// Opens the unit picker for the product. It requires at least one batch price setting.
        /// </summary>
        public void onButtonClick(object sender, EventArgs e)
        {
            if (string.IsNullOrEmpty(Convert.ToString(this.Form.spid.Value))) return;
            if (Service.searchOpearConfig() < 1)
            {
                Galbenia.Windows.Common.MessageBox.Show("系统中'批量设置条码--单价设置'为空,无法选择'计量单位',请设置！");
                return;
            }
            SelectUnitAction action = ObjectFactory.Create<SelectUnitAction>(typeof(SelectUnitAction));
            action.PageParams["ptypeid"] = this.Form.spid.Value;
            action.PageParams["isUse"] = isUse;
            action.ExecuteModal();
            action.Form.Ok += (sender3, cancele) =>
            {
                IHashObject returnData = action.ReturnData;
                this.Form.prickle.Value = returnData["unitsid"];
                this.Form.prickle.Text = returnData.GetValue<string>("fullname");
                this.Form.prinklecode.Value = isUse ? returnData["usercode"] : returnData["entrycode"];
                if (!isUse && !string.IsNullOrEmpty(returnData.GetValue<string>("entrycode")))
                    this.Form.printcode.Text = returnData.GetValue<string>("entrycode");
                makePrintCode();
            };
        }

        public void onSelectorSelected(object sender, SelectorSelectedEventArgs e)
        {
            onChangePtypeName(sender, e);
        }

        /// <summary>
        /// The unit's code and price come from the server for the product and unit.
        /// </summary>
        public void onChangePtypeName(object sender, EventArgs e)
        {
            string unitid = Convert.ToString(this.Form.prickle.Value);
            if (string.IsNullOrEmpty(unitid) || string.IsNullOrEmpty(Convert.ToString(this.Form.spid.Value))) return;
            Service.searchPrickle(Convert.ToString(this.Form.spid.Value), unitid, unit =>
            {
                if (unit == null) return;
                this.Form.prinklecode.Value = isUse ? unit["usercode"] : unit["entrycode"];
                makePrintCode();
            });
        }

        public void onPriceTextChange(object sender, EventArgs e)
        {
            makePrintCode();
        }

        public void onStorageChanged(object sender, EventArgs e)
        {
            string ktypeid = Convert.ToString(this.Form.storage.Value);
            if (string.IsNullOrEmpty(ktypeid))
            {
                this.Form.storageusercode.Value = "";
                makePrintCode();
                return;
            }
            Service.getStorageInfo(ktypeid, result =>
            {
                this.Form.storageusercode.Value = result["usercode"];
                makePrintCode();
            });
        }

        public void doPrint(object sender, EventArgs e)
        {
            print(false);
        }

        public void doPrintSet(object sender, EventArgs e)
        {
            print(true);
        }

        /// <summary>
        /// Opens the input settings that decide label prices and associations.
        /// </summary>
        public void doBarPrintSet(object sender, EventArgs e)
        {
            PageAction action = ObjectFactory.Create<PageAction>(typeof(InputSettingAction));
            action.ExecuteModal();
        }

        public void doStypeSelect(object sender, EventArgs e)
        {
            selectStype(data =>
            {
                this.Form.stype.Value = data.GetValue<string>("stypeid");
                this.Form.stypename.Text = data.GetValue<string>("sfullname");
                this.Form.stypePanel.IsVisible = !string.IsNullOrEmpty(data.GetValue<string>("sfullname"));
                clearProduct();
            });
        }

        public void refresh(object sender, EventArgs e)
        {
            clearProduct();
        }
    }
}
