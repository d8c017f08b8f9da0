/*
 * Handles a multi-step setup page for an online-shop link: company registration, per-shop posting
 * accounts, auto-update settings, and syncing base data both ways. `OKButtonClick` serves several
 * steps, choosing its branch from the `tag` page parameter. Picking a shop or branch calls
 * `OnDropDownListChanged`, which empties the selectors through `ClearContrls` and then refills
 * them from the saved configuration. The sync buttons read plain status strings returned by the
 * service and map known codes to messages.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using Carpa.Net;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Controls.Primitives;
using Galbenia.Windows.Gaml;
using CarpaServer.WebShop.Proxy;
using Carpa.Collections;
using MessageBox = Galbenia.Windows.Common.MessageBox;

namespace CarpaClient.WebShop
{
    public class ApplyAppFromWebShopAction : PageAction<ApplyAppFromWebShopForm, ApplyAppFromWebShopServiceProxy>
    {
        public override void Initialize()
        {
            base.Initialize();
            // These tag strings configure the selectors. `DefaultBtype` and `PayBtype` name
            // `Branch` as their parent control and require it, which is why `ClearContrls` leaves
            // `Branch` alone.
            Form.Branch.Tag = "ISADDNEW=1|SELECTTYPE=3|ISQUICKQUERY=1";
            Form.DefaultBtype.Tag = "ISADDNEW=1|SELECTTYPE=2|PARENTCONTROL=Branch|ISMUSTPARENT=1";
            Form.PayBtype.Tag = "ISADDNEW=1|SELECTTYPE=2|PARENTCONTROL=Branch|ISMUSTPARENT=1";
        }

        internal void OKButtonClick(object sender, EventArgs e)
        {
            // The page parameter is one-based. After subtracting one, 0 means registration, 2
            // posting configuration and 3 auto-update; for example a param of 3 gives 2. Any other
            // value runs no branch and shows no message.
            int tag = PageParams.GetValue<int>("tag") - 1;
            if (tag == 0)
            {
                if (string.IsNullOrEmpty(Form.CompanyName.Text))
                {
                    MessageBox.Show("请确认是否已录入公司名称");
                    return;
                }
                if(string.IsNullOrEmpty(Form.Password.Text))
                {
                    MessageBox.Show("请确认是否已录入注册密码");
                    return;
                }
            }
          
            if (tag == 2)
            {
                if (string.IsNullOrEmpty(Form.EShop.Text))
                {
                    MessageBox.Show("请选择网店");
                    return;
                }
            }
          
            string result = "";
            switch (tag)
            {
                case 0:
                    result = Service.EshopCompanyRegister(Form.CompanyName.Text, Form.Password.Text);
                    // After registering, the shop drop-down is refilled from the service.
                    Form.EShop.DataSource =Service.GetEShopsInfo();
                    
                    break;
                case 2:
                    // Every selector except `Ktype` must hold a value, and the first empty one is
                    // named by its label. Matching is on the exact runtime type name string, so
                    // only that exact type is checked.
                    foreach (IControl ctrl in Form.Controls)
                    {
                        var ctrol = (System.Windows.Controls.Control)ctrl; //取得窗体中的一个控件
                        var classInfo = ctrol.GetType(); //获取类型
                        if (classInfo.ToString() == "Carpa.Windows.Controls.XWSelectorEdit")//判断类型
                        {
                            var x = (XWSelectorEdit)Form.FindControl(ctrol.Name);
                            if (x.Name.Equals("Ktype"))
                            {
                                continue;
                            }
                            if (x.Value == null || string.IsNullOrEmpty(x.Value.ToString()))
                            {
                                MessageBox.Show("请选择 '" + x.Label.Trim() + "' ");
                                return;
                            }
                        }
                    }
                    // The new `HashObject` is replaced at once by the `SaveData` result.
                    IHashObject data = new HashObject();
                    data = Form.SaveData();
                    data["esfullname"] = Form.EShop.Text;
                    data["eshopid"] = Form.EShop.Value;

                    // The shop id is checked again as stored, since the earlier check only looked
                    // at the displayed text; a null value reads as "".
                    if (string.IsNullOrEmpty(data.GetValue<string>("eshopid","")))
                    {
                        MessageBox.Show("请选择网店");
                        return;
                    }
                    // An empty string from the service is treated as success by the message block
                    // below.
                    result = Service.DZTConfig(data);
                    break;
                case 3:
                    // An interval is required only when auto-update is on; with it off an empty
                    // box saves 0. Non-numeric text asks for the interval again.
                    if (Form.IsEnabledAutoUpdate.IsChecked && string.IsNullOrEmpty(Form.TxtHour.Text))
                    {
                        MessageBox.Show("请输入自动更新时间间隔");
                        return;
                    }
                    int hour = 0;
                    if (!string.IsNullOrEmpty(Form.TxtHour.Text) && !int.TryParse(Form.TxtHour.Text, out hour))
                    {
                        MessageBox.Show("请输入自动更新时间间隔");
                        return;
                    }


                    // A local warehouse is required only when quantity update is on and `rad2` is
                    // chosen.
                    if(Form.IsUpdateQty.IsChecked&&Form.rad2.IsChecked)
                    {
                        if(Form.Ktype.Value == null || Form.Ktype.Value.ToString().Equals(""))
                        {
                            MessageBox.Show("请选择本地仓库");
                            return;
                        }
                    }
                    // This step reports through the callback, so the closing message block shows
                    // nothing for tag 3.
                    Service.SaveAutoUpdate(Form.IsEnabledAutoUpdate.IsChecked,hour,
                        Form.IsDownFreight.IsChecked, Form.IsUpdateQty.IsChecked
                        ,Convert.ToString(Form.Ktype.Value),Form.IsUpdateQtyZero.IsChecked,Form.rad1.IsChecked
                        , Form.IsUpdateCode.IsChecked, (remsg) => MessageBox.Show(remsg));

                    break;
            }
            if (tag == 0)
            {
                // A name-resolution failure text and the literal "Error" are replaced with
                // readable messages; any other result is shown as returned.
                if (result.Contains("The remote name could not be resolved:"))
                    result = "无法解析‘sync.example’，确认是否连接到网络";
                MessageBox.Show(result == "Error" ? "连接店账通出错" : result);
            }
            else if (tag == 2)
            {
                if (!string.IsNullOrEmpty(result))
                {
                    MessageBox.Show(result);
                }
                else
                {
                    MessageBox.Show("过账配置保存成功 ");
                }
            }
        }
        /// <summary>
        /// Uploads warehouses, then handlers, in sequence; the handler upload runs only when the
        /// warehouse upload returned "0". Known codes, including "5", stop early with their own
        /// message.
        /// </summary>
        internal void SynEtypeAndKtypeClick(object sender, EventArgs e)
        {
            string remsg = "";
            string returnResult = "";
            string returnEtype="";
            returnResult = Service.ImportKtypeandEtype("ktype");
            if (returnResult.Equals("AppkeyOrAppSecretIsNull"))
            {
                MessageBox.Show("请先注册店账通");
                return;
            }
            else if (returnResult.Equals("baseInfoListIsNull"))
            {
                MessageBox.Show("仓库为空，无上传数据");
                return;
            }
            else if (returnResult.Equals("5"))
            {
                MessageBox.Show("无法解析‘sync.example’，确认是否连接到网络");
                return;
            }
            if(returnResult.Equals("0"))
                remsg = " 上传仓库成功 \n ";
            else
            {
                remsg = " 上传仓库失败 \n";
                MessageBox.Show(remsg);
                return;
            }
            returnEtype = Service.ImportKtypeandEtype("etype");
            if (returnEtype.Equals("baseInfoListIsNull"))
            {
                MessageBox.Show("经手人为空，无上传数据");
                return;
            }
            // On handler failure `remsg` is overwritten rather than appended, so the warehouse
            // success line is dropped from the final message.
            if (returnEtype.Equals("0"))
                remsg += "上传经手人成功\n ";
            else
                remsg = "上传经手人失败 \n";
            MessageBox.Show(remsg);
        }

        /// <summary>
        /// Downloads logistics units. An empty string means success, two known codes get their own
        /// messages, and any other text is shown as an error.
        /// </summary>
        internal void SynBtypeToEShop(object sender, EventArgs e)
        {
            string remsg = Service.GetEshopLogistics().ToString();
            if (remsg.Equals("AppkeyOrAppSecretIsNull"))
            {
                MessageBox.Show("请先注册店账通");
                return;
            }

            if (remsg.Equals("LogisticsIsNull"))
            {
                MessageBox.Show("未获取到物流单位");
                return;
            }
            if (!string.IsNullOrEmpty(remsg))
            {
                MessageBox.Show(remsg);
            }
            else
            {
                MessageBox.Show("下载物流单位数据成功 ");
            }
        }

        /// <summary>
        /// Clearing comes first, so accounts from a previous shop or branch never linger. The saved
        /// configuration loads only when both a shop and a branch are chosen.
        /// </summary>
        internal void OnDropDownListChanged(object sender, EventArgs e)
        {
            ClearContrls();
            if (Form.EShop.Value == null || string.IsNullOrEmpty(Form.EShop.Value.ToString()) ||
                Form.Branch.Value == null || string.IsNullOrEmpty(Form.Branch.Value.ToString()))
            {
                return;
            }
            string eshopid = Form.EShop.Value.ToString();
            string branchid = Form.Branch.Value.ToString();
            IHashObject data = Service.GetDZTConfig(eshopid, branchid);
            if (data != null)
            {
                // Each selector gets its id and display name from a pair of keys; a missing key
                // yields null or "".
                Form.DefaultBtype.Value = data.GetValue<object>("btypejz", null);
                Form.DefaultBtype.Text = data.GetValue<string>("jzfullname", "");
                Form.GuaBank.Value = data.GetValue<object>("atypezfb", null);
                Form.GuaBank.Text = data.GetValue<string>("zfbfullname", "");
                Form.BuyerBank.Value = data.GetValue<object>("atypetfsr", null);
                Form.BuyerBank.Text = data.GetValue<string>("tfsrfullname", "");
                Form.TranBank.Value = data.GetValue<object>("atypeyfzc", null);
                Form.TranBank.Text = data.GetValue<string>("yfzcfullname", "");
                Form.PayBtype.Value = data.GetValue<object>("btypesc", null);
                Form.PayBtype.Text = data.GetValue<string>("scfullname", "");
                Form.PayBank.Value = data.GetValue<object>("atypesckf", null);
                Form.PayBank.Text = data.GetValue<string>("sckffullname", "");
                Form.Skzf.Value = data.GetValue<object>("atypeskzf", null);
                Form.Skzf.Text = data.GetValue<string>("skzffullname", "");
                Form.Fkzf.Value = data.GetValue<object>("atypefkzf", null);
                Form.Fkzf.Text = data.GetValue<string>("fkzffullname", "");
            }
        }

        /// <summary>
        /// Resets value and text on every selector except `Branch`, using the same exact type-name
        /// match as the save step.
        /// </summary>
        protected void ClearContrls()
        {
            foreach (IControl ctrl in Form.Controls)
            {
                var ctrol = (System.Windows.Controls.Control)ctrl; //取得窗体中的一个控件
                var classInfo = ctrol.GetType(); //获取类型
                if (classInfo.ToString() == "Carpa.Windows.Controls.XWSelectorEdit")//判断类型
                {
                    var x = (XWSelectorEdit)Form.FindControl(ctrol.Name);
                    if (x.Name != "Branch")
                    {
                        x.Value = null;
                        x.Text = "";
                    }
                }
            }
        }

        internal void AutoUpdateChange(object sender, EventArgs e)
        {
            // The interval box is editable only while auto-update is on, in line with the check
            // that requires an interval only in that case.
            Form.TxtHour.IsEnabled = Form.IsEnabledAutoUpdate.IsChecked;
        }

        internal void IsUpdateQtyChange(object sender, EventArgs e)
        {
            // All three panels follow the quantity-update checkbox together.
            Form.hp1.IsVisible = Form.IsUpdateQty.IsChecked;
            Form.hp2.IsVisible = Form.IsUpdateQty.IsChecked;
            Form.hp3.IsVisible = Form.IsUpdateQty.IsChecked;

        }



        public ApplyAppFromWebShopAction(ApplyAppFromWebShopForm form)
            : base(form)
        {
        }

        public ApplyAppFromWebShopAction()
        {
        }

        protected override ApplyAppFromWebShopForm CreateForm()
        {
            return GamlReader.LoadForm<ApplyAppFromWebShopForm>(@"WebShop/ApplyAppFromWebShop.gaml");
        }
    }
}
