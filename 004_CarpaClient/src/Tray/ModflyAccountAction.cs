/*
 * Edits an existing account set (账套) through a four-panel wizard. Initialize fills the edition
 * drop-down, copies the database name, version, code, name and edition from page parameters, then
 * locks fields when "isinvocation" is "1". The step handlers move between panels by toggling panel
 * and button visibility. doSave runs a chain of checks, may ask for confirmation when the edition
 * changes, and hands the data to ExistAccountClinet. That method checks uniqueness before calling
 * ModflyAccount, using the ret flag to block overlapping saves. Other handlers open an
 * accounting-period dialog, guard the inventory-attribute checkbox, and re-check digit settings
 * when a spin edit changes.
 */
using System.Windows.Browser;
using CarpaClient.Plug;
using CarpaServer.Tray.Proxy;
using CarpaServer.Service.Proxy;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Common;
using Galbenia.Windows.Gaml;
using System;
using System.ComponentModel;
using Galbenia.Windows.Controls.Primitives;
using Carpa.Collections;

namespace CarpaClient.Tray
{
    public class ModflyAccountAction : PageAction<ModflyAccountForm, ModflyAccountServiceProxy>
    {
        public ModflyAccountAction(ModflyAccountForm form) : base(form)
        {

        }
        public ModflyAccountAction()
            : base()
        {
           
        }
        protected override ModflyAccountForm CreateForm()
        {
            return GamlReader.LoadForm<ModflyAccountForm>("Tray/ModflyAccount.gaml");
        }

        public override void Initialize()
        {
            base.Initialize();  
            // Runs first so the drop-down has its items before the edition text below is applied.
            bindDropList(); 
            this.Form.dbname.Text = PageParams.GetValue<string>("dataname");
            this.Form.version.Text = PageParams.GetValue<string>("version");
            this.Form.ztcode.Text = PageParams.GetValue<string>("ztcode");
            this.Form.ztname.Text = PageParams.GetValue<string>("ztname");

            // "editon" goes to two controls. edition keeps the current edition as text for the
            // comparison in doSave, and drpEditon holds the new choice, whose Value is one of the
            // codes from bindDropList.
            this.Form.tname.Value = PageParams.GetValue<string>("tname");
            this.Form.drpEditon.Text = PageParams.GetValue<string>("editon");
            this.Form.edition.Value = PageParams.GetValue<string>("editon");
            // Reads only "isinvocation", so it does not depend on the values filled in above.
            IsReadOnly();
        }
        //保存
        public void doSave(object sender, EventArgs e)
        {
            // The "modfly" key marks this data as a modification of an existing set.
            var pdata = Form.SaveData(true, true);
            pdata["modfly"] = "modfly";
            // The update period comes from the service's AllAccountInit for the original database
            // name, not from the form.
            pdata["updateperiod"] = Service.AllAccountInit(PageParams.GetValue<string>("dataname"));
            UIUtils.CheckError(pdata.GetValue<string>("ztcode", "") == "", "账套编号不能为空");
            UIUtils.CheckError(TrayAppUtilsClient.DCheckInputName(pdata.GetValue<string>("ztcode", "")), "账套编号含有非法字符，请仔细检查！\n 不能包含以下字符 !@#$%^&*()+=~`<>[]{}|;:\',.。，、；‘【】《》？：“~！@#￥%……&*（）——?+");
            UIUtils.CheckError(pdata.GetValue<string>("ztname", "") == "", "账套名称不能为空");
            UIUtils.CheckError(TrayAppUtilsClient.DCheckInputName(pdata.GetValue<string>("ztname", "")), "账套名称含有非法字符，请仔细检查！\n 不能包含以下字符 !@#$%^&*()+=~`<>[]{}|;:\',.。，、；‘【】《》？：“~！@#￥%……&*（）——?+");
            // The three names must differ pairwise. For example, dbname "db1" with ztcode "db1"
            // fails, and so do ztcode and ztname both set to "A01".
            UIUtils.CheckError(pdata.GetValue<string>("dbname", "") == pdata.GetValue<string>("ztcode", "") || pdata.GetValue<string>("dbname", "") == pdata.GetValue<string>("ztname", "") || pdata.GetValue<string>("ztcode", "") == pdata.GetValue<string>("ztname", ""), "数据库名,账套编号,账套名称任意两者不能相同");
            // The service must report an accounting period for this data. SetAcPeriod is the
            // page's way to set one.
            UIUtils.CheckError(!Service.GetIsHaveAcPeriod(pdata), "会计期间未设置，请确认！");
            UIUtils.CheckError(pdata.GetValue<string>("fullname", "") == "", "公司全名不能为空");
            UIUtils.CheckError(pdata.GetValue<string>("bwbcode", "") == "", "记账本位币代码不能为空");
            UIUtils.CheckError(pdata.GetValue<string>("bwbcodefullname", "") == "", "记账本位币名称不能为空");
            // The confirmation appears only when the current edition text is "通讯版" or "电脑版" and
            // the new choice has code "1" or "6" (基础版 or 食品版 in bindDropList). If the user
            // declines, nothing is sent. Every other combination goes straight to the uniqueness
            // check.
            if ((this.Form.edition.Value).ToString() == "通讯版" || (this.Form.edition.Value).ToString() == "电脑版")
            {
                if ((this.Form.drpEditon.Value).ToString() == "1" || (this.Form.drpEditon.Value).ToString() == "6")//切换为基础版或者食品版，弹出提示框
                {
                    string Msg = "您即将从通讯版或电脑版修改为基础版或食品版，如果部份商品采用了序列号强制管理，则有可能部份功能无法正常使用,是否继续!";
                    MessageBox.Confirm(Msg, confirmResut =>
                    {
                        if (confirmResut)
                        {
                            ExistAccountClinet(pdata);
                        }
                    });
                }
                else
                {
                    ExistAccountClinet(pdata);
                }
            }
            else
            {
                ExistAccountClinet(pdata);
            }
           
        }
        /// <summary>
        /// True while a uniqueness check and save are in progress; further calls to
        /// ExistAccountClinet do nothing until then. It is set before ExistAccount and reset only
        /// inside its callbacks, either after ModflyAccount completes or when a duplicate is
        /// reported.
        /// </summary>
        bool ret = false;
        //保存账套之前先判断唯一性
        void ExistAccountClinet(IHashObject data)
        {
            if (ret == false)
            {
                ret = true;
                Service.ExistAccount(data, bresult =>
                {
                    // false from ExistAccount means no other account set clashes on code, name or
                    // database, so the modification is sent.
                    if (!bresult)//该账套名称可用，可以保存数据
                    {
                        Service.ModflyAccount(data, result =>
                        {
                            ret = false;
                            new MessageBoxDelegate().doMessageBoxDelegateOk("账套信息修改成功！", this.Form);
                        });
                    }
                    else
                    {
                        // The flag is cleared here as well, so the user can correct the names and
                        // try again.
                        ret = false;
                        MessageBox.Show("账套编号，账套名称和数据库任意一个都不能与列表账套编号，账套名称和数据库重复！");
                        return;
                    }
                });
            }
        }

        /// <summary>
        /// The Value codes are 1 basic, 2 communication, 5 computer and 6 food. doSave tests "1"
        /// and "6", so changing these codes changes when the warning appears. Index 0 is only a
        /// default; Initialize then sets the text from "editon".
        /// </summary>
        void bindDropList()
        {
            ListItem ListItem1 = new ListItem();
            ListItem1.Text = "基础版";
            ListItem1.Value = "1";
            this.Form.drpEditon.Items.Add(ListItem1);
            ListItem ListItem2 = new ListItem();
            ListItem2.Text = "通讯版";
            ListItem2.Value = "2";
            this.Form.drpEditon.Items.Add(ListItem2);
            ListItem ListItem3 = new ListItem();
            ListItem3.Text = "电脑版";
            ListItem3.Value = "5";
            this.Form.drpEditon.Items.Add(ListItem3);
            ListItem ListItem4 = new ListItem();
            ListItem4.Text = "食品版";
            ListItem4.Value = "6";
            this.Form.drpEditon.Items.Add(ListItem4);
            this.Form.drpEditon.SelectedIndex = 0;
        }
        //设置会计期间
        public void SetAcPeriod(object sender, EventArgs e)
        {
            // Opens the accounting-period dialog modally, passing the database name, the
            // invocation flag and the current year and month texts, with type 1.
            var action = ObjectFactory.Create<PageAction>(typeof(SetAcPeriodAction));
            action.PageParams["dataname"] = PageParams.GetValue<string>("dataname");
            action.PageParams["isinvocation"] = PageParams.GetValue<string>("isinvocation");
            action.PageParams["fyear"] = this.Form.yearname.Text;
            action.PageParams["fmonth"] = this.Form.monthname.Text;
            action.PageParams["fmonth"] = this.Form.monthname.Text;
            action.PageParams["type"] = 1;
            action.ExecuteModal();
            // The Ok handler is attached after ExecuteModal returns. When the dialog's Ok fires,
            // its fyear and fmonth are copied back into this form.
            action.Form.Ok += new EventHandler<CancelEventArgs>((sender1, e2) =>
            {
                var hash = action.Form.SaveData();
                this.Form.yearname.Value = hash["fyear"];
                this.Form.monthname.Value = hash["fmonth"];
            });
        }
        public void IsReadOnly()
        {
            // When "isinvocation" is "1", the currency, the period, the three accounting options
            // and the account parameters are made read-only or disabled. With any other value
            // nothing is locked.
            if (this.PageParams.GetValue<string>("isinvocation") == "1")
            {
                this.Form.bwbcode.IsReadOnly = true;
                this.Form.bwbcodefullname.IsReadOnly = true;

                this.Form.yearname.IsEnabled = false;
                this.Form.monthname.IsEnabled = false;


                this.Form.isfreeitem.IsReadOnly = true;
                this.Form.isforeigncurrency.IsReadOnly = true;
                this.Form.useDouble.IsReadOnly = true;
                // The panel holding the three options is hidden only when none of them is visible.
                if (this.Form.isfreeitem.IsVisible == false && this.Form.isforeigncurrency.IsVisible == false && this.Form.useDouble.IsVisible == false)
                    this.Form.VpanHESUAN.IsVisible = false;

                //账套参数
                this.Form.qty.IsReadOnly = true;
                this.Form.price.IsReadOnly = true;
                this.Form.tax.IsReadOnly = true;
                this.Form.translateRate.IsReadOnly = true;
                this.Form.exchangeRate.IsReadOnly = true;
                this.Form.discount.IsReadOnly = true;
                this.Form.percentage.IsReadOnly = true;
            }
        }

        //下一步
        public void DoDownStep(object sender, EventArgs e)
        {
            // Wizard order is tb1 → tb2 → tb4 → tb3, so tb4 comes before tb3. This handler moves
            // from tb1 to tb2, showing back (UpStep1) and next (DownStep2).
            this.Form.tb1.IsVisible = false;
            this.Form.tb2.IsVisible = true;
            this.Form.tb3.IsVisible = false;
            this.Form.tb4.IsVisible = false;

            this.Form.btnDownStep.IsVisible = false;
            this.Form.btnUpStep1.IsVisible = true;
            this.Form.btnDownStep2.IsVisible = true;
            this.Form.btnUpStep3.IsVisible = false;
            this.Form.btnDownStep1.IsVisible = false;
            this.Form.btnUpStep2.IsVisible = false;

            this.Form.btnSave.IsVisible = false;
        }

        //上一步
        public void DoUpStep1(object sender, EventArgs e)
        {
            // Back from tb2 to tb1, where only the first next button shows.
            this.Form.tb1.IsVisible = true;
            this.Form.tb2.IsVisible = false;
            this.Form.tb3.IsVisible = false;
            this.Form.tb4.IsVisible = false;


            this.Form.btnDownStep.IsVisible = true;
            this.Form.btnUpStep1.IsVisible = false;
            this.Form.btnDownStep2.IsVisible = false;
            this.Form.btnUpStep3.IsVisible = false;
            this.Form.btnDownStep1.IsVisible = false;
            this.Form.btnUpStep2.IsVisible = false;

            this.Form.btnSave.IsVisible = false;
        }
        //下一步2
        public void DoDownStep2(object sender, EventArgs e)
        {
            // From tb2 to tb4, showing back (UpStep3) and next (DownStep1).
            this.Form.tb1.IsVisible = false;
            this.Form.tb2.IsVisible = false;
            this.Form.tb3.IsVisible = false;
            this.Form.tb4.IsVisible = true;

            this.Form.btnDownStep.IsVisible = false;
            this.Form.btnUpStep1.IsVisible = false;
            this.Form.btnDownStep2.IsVisible = false;
            this.Form.btnUpStep3.IsVisible = true;
            this.Form.btnDownStep1.IsVisible = true;
            this.Form.btnUpStep2.IsVisible = false;
            this.Form.btnSave.IsVisible = false;
        }
        //上一步3
        public void DoUpStep3(object sender, EventArgs e)
        {
            // Back from tb4 to tb2, restoring the same buttons as DoDownStep.
            this.Form.tb1.IsVisible = false;
            this.Form.tb2.IsVisible = true;
            this.Form.tb3.IsVisible = false;
            this.Form.tb4.IsVisible = false;


            this.Form.btnDownStep.IsVisible = false;
            this.Form.btnUpStep1.IsVisible = true;
            this.Form.btnDownStep2.IsVisible = true;
            this.Form.btnUpStep3.IsVisible = false;
            this.Form.btnDownStep1.IsVisible = false;
            this.Form.btnUpStep2.IsVisible = false;

            this.Form.btnSave.IsVisible = false;
        }

        internal void DoDownStep1(object sender, EventArgs e)
        {
            // From tb4 to the final panel tb3. This is the only state where the save button is
            // visible, next to back (UpStep2).
            this.Form.tb1.IsVisible = false;
            this.Form.tb2.IsVisible = false;
            this.Form.tb3.IsVisible = true;
            this.Form.tb4.IsVisible = false;

            this.Form.btnDownStep.IsVisible = false;
            this.Form.btnUpStep1.IsVisible = false;
            this.Form.btnDownStep2.IsVisible = false;
            this.Form.btnUpStep3.IsVisible = false;
            this.Form.btnDownStep1.IsVisible = false;
            this.Form.btnUpStep2.IsVisible = true;
            this.Form.btnSave.IsVisible = true;
        }
        internal void DoUpStep2(object sender, EventArgs e)
        {
            // Back from tb3 to tb4, which hides save again.
            this.Form.tb1.IsVisible = false;
            this.Form.tb2.IsVisible = false;
            this.Form.tb3.IsVisible = false;
            this.Form.tb4.IsVisible = true;

            this.Form.btnDownStep.IsVisible = false;
            this.Form.btnUpStep1.IsVisible = false;
            this.Form.btnDownStep2.IsVisible = false;
            this.Form.btnUpStep3.IsVisible = true;
            this.Form.btnDownStep1.IsVisible = true;
            this.Form.btnUpStep2.IsVisible = false;

            this.Form.btnSave.IsVisible = false;
        }
        //[不使用库存属性]选项,启用时判断是否启用电子秤
        public void doisfreeitem(object sender, EventArgs e)
        {
            // When the box is checked, the service is asked whether the scale feature is on for
            // this database before the confirmation appears. Confirming with the scale on unchecks
            // the box and raises the error. Declining unchecks the box. Confirming with the scale
            // off leaves it checked.
            var ck = sender as Galbenia.Windows.Controls.CheckBox;
            if (ck.IsChecked == true)
            {
                var result = new FunctionConfigBaseServiceProxy().GetPosOrWeCheck(this.Form.dbname.Text);
                MessageBox.Confirm("该选项不能与电子秤同时使用，请确认!", ret =>
                {
                    if (ret == true && result == true)
                    {
                        ck.IsChecked = false;
                        UIUtils.CheckError(result, "系统已启用电子秤不能启用该选项");
                    }
                    if (ret == false)
                    {
                        ck.IsChecked = false;

                    }
                });
            }
            else
                ck.IsChecked = false;
        }

        /// <summary>
        /// The whole form is sent to CheckIsChangeDigit on every change.
        /// </summary>
        internal void onchange(object sender, EventArgs e)
        {
            var hash = Form.SaveData(true, true);
            var obj = (Galbenia.Windows.Controls.SpinEdit)sender;
            // Tag counts how many times this handler has run for this spin edit, starting from 0
            // when Tag is empty.
            var num = obj.Tag == null ? 0 : Convert.ToInt32(obj.Tag);
            num++;
            obj.Tag = num;
            var result = Service.CheckIsChangeDigit(hash);
            // Keyboard changes are always checked against the service result. Other changes are
            // checked only on odd counts: the first change (count 1) is checked and the second
            // (count 2) is skipped. A failing check shows the service message and restores the
            // text to OldValue.
            if (obj.IsKeyPress)
            {
                if (!result.GetValue<bool>("result"))
                {
                    MessageBox.Show(result.GetValue<string>("msg"));
                    obj.Text = obj.OldValue.ToString();
                }
            }
            else
            {
                if (num % 2 != 0)
                {
                    if (!result.GetValue<bool>("result"))
                    {
                        MessageBox.Show(result.GetValue<string>("msg"));
                        obj.Text = obj.OldValue.ToString();
                    }
                }
            }
        }
    }
}
