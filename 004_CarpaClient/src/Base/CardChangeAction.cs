/*
 * Drives an asset card change form: it sets a default currency and exchange rate, then its change
 * handlers load card figures from the service proxy and recompute difference fields. The form has
 * two parallel sets of fields, a W-suffixed set used when the currency text is not 人民币 and a plain
 * set used when it is, and every calculation, check and save picks its set by that same text test.
 * saveOk runs doVaildata, builds a draft record from the form, asks the user to confirm and then
 * saves asynchronously. CompleteSave posts the record instead, and other handlers open the card
 * viewer, load a draft and check the branch's start period.
 */
using System;
using System.Collections;
using System.Windows;
using Carpa.Net;
using Carpa.Collections;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Common;
using CarpaClient.Plug;
using CarpaServer.Base.Proxy;
using Galbenia.Windows.Gaml;
namespace CarpaClient.Base
{
    /// <summary>
    /// The form and service proxy types come from the generic base; CreateForm supplies the form
    /// from its layout file.
    /// </summary>
    public class CardChangeAction : PageAction<CardChangeForm,CardChangeServiceProxy>
    {
        public override void Initialize()
        {
            base.Initialize();
            // The default currency text is set first, so Smoney and the calculations start on the
            // 人民币 field set.
            Form.Currency.Text = "人民币";
            // Unboxing Currency.Value with (int) throws if it is null or not a boxed int.
            Form.ExchangeRate.Value= Service.GetcodeData((int)Form.Currency.Value);
        }
        /// <summary>
        /// Currency change handler: a non-人民币 currency shows the foreign-value field and makes the
        /// rate editable, while 人民币 shows the import field and locks the rate.
        /// </summary>
        internal void Smoney(object sender, EventArgs e)
        {
            // Casting with as gives null for any other sender type, and the next line then throws
            // a NullReferenceException.
            DropDownEdit dropDownEdit = sender as DropDownEdit;
            if (dropDownEdit.Text.ToString() != "人民币")
            {
                Form.ForenginMoney.IsVisible = true;
                Form.ImportMoney.IsVisible = false;
                Form.ExchangeRate.IsReadOnly = false;
            }
            else
            {
                Form.ImportMoney.IsVisible = true;
                Form.ForenginMoney.IsVisible = false;
                Form.ExchangeRate.IsReadOnly = true;
            }
            Service.GetcodeData((int)dropDownEdit.Value);
            // Reloads the rate for the newly chosen currency so later foreign-value calculations
            // use it.
            Form.ExchangeRate.Value=Service.GetcodeData((int)dropDownEdit.Value);
        }
        /// <summary>
        /// Fills the department from the chosen employee; with several rows the last one wins, and
        /// with none the department keeps its old value.
        /// </summary>
        internal void Employchange(object sender, EventArgs e)
        {
            string s =Form.Employee.Value.ToString();
            IList ils=Service.DepartName(s);
            foreach (IHashObject ho in ils)
            {
                Form.Department.Value = ho.GetValue<string>("dtypeid", "");
                Form.Department.Text= ho.GetValue<string>("dfullname", "");
            }
        }
        /// <summary>
        /// Card selection handler: copies the card's stored figures into the field set for the
        /// current currency (the last row wins if several come back), then derives the difference
        /// fields from them.
        /// </summary>
        internal void UserCodeSelected(object sender, EventArgs e)
        {
            string s = Form.Card.Value.ToString();
            IList ils= Service.GetUsercode(s);
            if (Form.Currency.Text.ToString() != "人民币")
            {
                foreach (IHashObject ho in ils)
                {
                    Form.CardName.Value = ho.GetValue<string>("fullname").ToString();
                    Form.AddFunc.Value = ho.GetValue<string>("businesstype").ToString();
                    // Forenginvalue keeps the loaded foreign value as a baseline, which
                    // FmoneyChang and ReasonRate compare against, while ForeginV holds the value
                    // being changed.
                    Form.Forenginvalue.Value = ho.GetValue<decimal>("f_total").ToString();
                    Form.ForeginV.Value = ho.GetValue<decimal>("f_total").ToString();
                    Form.RzvalueW.Value = ho.GetValue<decimal>("total").ToString();
                    Form.LjvalueHW.Value = ho.GetValue<decimal>("total").ToString();
                    Form.JvalueW.Value = ho.GetValue<decimal>("netvalue").ToString();
                    Form.YvalueW.Value = ho.GetValue<decimal>("rate").ToString();
                    Form.LjvalueW.Value = ho.GetValue<decimal>("deptotal").ToString();
                    Form.JzvalueHW.Value = ho.GetValue<decimal>("deptotal").ToString();
                    Form.JzvalueW.Value = ho.GetValue<decimal>("devalueready").ToString();
                    Form.YjvalueW.Value = ho.GetValue<decimal>("netsalvagerate").ToString();
                }
                // JzvalueHW and LjvalueW were both loaded from deptotal, and LjvalueHW and
                // RzvalueW both from total, so these two differences are 0 right after a card is
                // loaded.
                Form.JzvalueCW.Value = Convert.ToDecimal(Form.JzvalueHW.Value) - Convert.ToDecimal(Form.LjvalueW.Value);
                Form.ImpValue.Value = Convert.ToDecimal(Form.LjvalueHW.Value) - Convert.ToDecimal(Form.RzvalueW.Value);
                // Net value is total minus depreciation minus impairment, e.g. 1000 - 300 - 50 =
                // 650.
                Form.YjvalueHW.Value = Convert.ToDecimal(Form.LjvalueHW.Value) - Convert.ToDecimal(Form.JzvalueHW.Value) - Convert.ToDecimal(Form.JzvalueW.Value);
            }
            else
            {
                foreach (IHashObject ho in ils)
                {
                    Form.CardName.Value = ho.GetValue<string>("fullname").ToString();
                    Form.AddFunc.Value = ho.GetValue<string>("businesstype").ToString();
                    Form.Rzvalue.Value = ho.GetValue<decimal>("total").ToString();
                    Form.LjvalueH.Value = ho.GetValue<decimal>("total").ToString();
                    Form.Jvalue.Value = ho.GetValue<decimal>("netvalue").ToString();
                    Form.Yvalue.Value = ho.GetValue<decimal>("rate").ToString();
                    Form.Ljvalue.Value = ho.GetValue<decimal>("deptotal").ToString();
                    Form.JzvalueH.Value = ho.GetValue<decimal>("deptotal").ToString();
                    Form.Jzvalue.Value = ho.GetValue<decimal>("devalueready").ToString();
                    Form.Yjvalue.Value = ho.GetValue<decimal>("netsalvagerate").ToString();
                }
                Form.JzvalueC.Value = Convert.ToDecimal(Form.JzvalueH.Value) - Convert.ToDecimal(Form.Ljvalue.Value);
                Form.LjvalueC.Value = Convert.ToDecimal(Form.LjvalueH.Value) - Convert.ToDecimal(Form.Rzvalue.Value);
                Form.YjvalueH.Value = Convert.ToDecimal(Form.LjvalueH.Value) - Convert.ToDecimal(Form.JzvalueH.Value) - Convert.ToDecimal(Form.Jzvalue.Value);
            }
        }
        /// <summary>
        /// Recomputes after the entered original value changes; in foreign currency it also
        /// converts back to a foreign amount.
        /// </summary>
        internal void ImportValue(object sender, EventArgs e)
        {
            if (Form.Currency.Text.ToString() != "人民币")
            {
                Form.ImpValue.Value = Convert.ToDecimal(Form.LjvalueHW.Value) - Convert.ToDecimal(Form.RzvalueW.Value);
                // Divides by the exchange rate, e.g. 700 / 7 = 100; a rate of 0 throws
                // DivideByZeroException.
                Form.ForeginV.Value = Convert.ToDecimal(Form.LjvalueHW.Value) / Convert.ToDecimal(Form.ExchangeRate.Value);
                Form.YjvalueHW.Value = Convert.ToDecimal(Form.LjvalueHW.Value) - Convert.ToDecimal(Form.JzvalueHW.Value) - Convert.ToDecimal(Form.JzvalueW.Value);
            }
            else
            {
                decimal bm = Convert.ToDecimal(Form.LjvalueH.Value) - Convert.ToDecimal(Form.Rzvalue.Value);
                Form.LjvalueC.Value = bm;
                Form.YjvalueH.Value = Convert.ToDecimal(Form.LjvalueH.Value) - Convert.ToDecimal(Form.JzvalueH.Value) - Convert.ToDecimal(Form.Jzvalue.Value);
            }
        }
        /// <summary>
        /// Works in the opposite direction from ImportValue: foreign value times rate gives the
        /// local value (120 * 7 = 840), and the foreign difference is measured against the loaded
        /// baseline (120 - 100 = 20).
        /// </summary>
        internal void FmoneyChang(object sender, EventArgs e)
        {
            Form.LjvalueHW.Value=Convert.ToDecimal(Form.ForeginV.Value)*Convert.ToDecimal(Form.ExchangeRate.Value);
            Form.ForValue.Value = Convert.ToDecimal(Form.ForeginV.Value) - Convert.ToDecimal(Form.Forenginvalue.Value);
        }
       /// <summary>
       /// Exchange gain or loss on the original foreign value: baseline times the change from the
       /// loaded rate, e.g. 100 * (7.2 - 7.0) = 20.
       /// </summary>
       internal void ReasonRate(object sender, EventArgs e)
        {
            Form.hlvalueCW.Value = Convert.ToDecimal(Form.Forenginvalue.Value) * (Convert.ToDecimal(Form.ExchangeRate.Value) - Convert.ToDecimal(Form.YvalueW.Value));
        }
        /// <summary>
        /// Recomputes the depreciation difference and net value after a depreciation field is
        /// edited, using the same formulas as UserCodeSelected.
        /// </summary>
        internal void Ldiffall(object sender, EventArgs e)
        {
            if (Form.Currency.Text.ToString() != "人民币")
            {
                Form.JzvalueCW.Value = Convert.ToDecimal(Form.JzvalueHW.Value) - Convert.ToDecimal(Form.LjvalueW.Value);
                Form.YjvalueHW.Value = Convert.ToDecimal(Form.LjvalueHW.Value) - Convert.ToDecimal(Form.JzvalueHW.Value) - Convert.ToDecimal(Form.JzvalueW.Value);
            }
            else
            {
                Form.JzvalueC.Value = Convert.ToDecimal(Form.JzvalueH.Value) - Convert.ToDecimal(Form.Ljvalue.Value);
                Form.YjvalueH.Value = Convert.ToDecimal(Form.LjvalueH.Value) - Convert.ToDecimal(Form.JzvalueH.Value) - Convert.ToDecimal(Form.Jzvalue.Value);
            }
        }
        /// <summary>
        /// Returns 1 when every check passes; otherwise it shows the alert for the first failing
        /// check and returns 0, so the order of checks decides which message the user sees.
        /// </summary>
        internal int doVaildata()
        {
            if (Form.BillDate.Value.ToString().Length == 0)
            {
                UIUtils.CheckAlert(true, "业务日期不能为空！");
                return 0;
            }
            else if (Form.Subsite.Value.ToString().Length == 0)
            {
                UIUtils.CheckAlert(true, "分支机构不能为空！");
                return 0;
            }
            else
            {
                string s=Form.Subsite.Value.ToString();
                string date=Form.BillDate.Value.ToString();
                // Runs only after date and branch are known to be non-empty; the date counts as
                // inside the current period only when exactly one row comes back.
                IList ls=Service.Checkdate(date, s);
               if (ls.Count != 1)
                {
                    UIUtils.CheckAlert(true, "业务日期必须在处于当前期间内");
                    return 0;
                }
               else if (Form.BillCode.Value.ToString().Length == 0)
               {
                   UIUtils.CheckAlert(true, "单据编号不能为空！");
                   return 0;
               }
               else if(Form.ChangeReason.Text.ToString().Length==0)
               {
                   UIUtils.CheckAlert(true, "变更原因不能为空！");
                   return 0;
               }
               else if (Form.Employee.Value.ToString().Length == 0)
               {
                   UIUtils.CheckAlert(true, "经手人不能为空！");
                   return 0;
               }
               else if (Form.Department.Value.ToString().Length == 0)
               {
                   UIUtils.CheckAlert(true, "部门不能为空！");
                   return 0;
               }
               else if (Form.Currency.Value.ToString().Length == 0)
               {
                   UIUtils.CheckAlert(true, "币种不能为空！");
                   return 0;
               }
               else if (Form.Card.Value.ToString().Length == 0)
               {
                   UIUtils.CheckAlert(true, "币种不能为空！");
                   return 0;
               }
               else
               {
                    // Only the field set for the current currency gets the emptiness and ceiling
                    // checks.
                    if (Form.Currency.Text.ToString() != "人民币")
                    {
                        if(Form.ForeginV.Value.ToString().Length==0)
                        {
                            UIUtils.CheckAlert(true, "币种不能为空！");
                            return 0;
                        }
                        if (Form.LjvalueHW.Value.ToString().Length == 0)
                        {
                            UIUtils.CheckAlert(true, "入账原值不能为空！");
                            return 0;
                        }
                        if (Form.JzvalueHW.Value.ToString().Length == 0)
                        {
                            UIUtils.CheckAlert(true, "累计折旧不能为空！");
                            return 0;
                        }
                        if (Form.ExchangeRate.Value.ToString().Length == 0)
                        {
                            UIUtils.CheckAlert(true, "汇率不能为空！");
                            return 0;
                        }
                        // Foreign value times rate must cover depreciation, impairment and
                        // residual value, e.g. 100 * 7 = 700 must be at least 300 + 50 + 20 = 370.
                        if(Convert.ToDecimal(Form.ForeginV.Value) * Convert.ToDecimal(Form.ExchangeRate.Value) < Convert.ToDecimal(Form.JzvalueHW.Value) + Convert.ToDecimal(Form.JzvalueW.Value) + Convert.ToDecimal(Form.YjvalueW.Value))
                        {
                            UIUtils.CheckAlert(true, "【外币原值*汇率】必须≥【变更后累计折旧+减值准备+预计净残值】");
                            return 0;
                        }
                        if(Convert.ToDecimal(Form.LjvalueHW.Value) < Convert.ToDecimal(Form.JzvalueHW.Value) + Convert.ToDecimal(Form.JzvalueW.Value) + Convert.ToDecimal(Form.YjvalueW.Value))
                        {
                            UIUtils.CheckAlert(true, "【入账原值】必须≥【变更后累计折旧+变更前减值准备+变更前预计净残值】");
                            return 0;
                        }
                    }
                    else
                    {
                        if (Form.LjvalueH.Value.ToString().Length == 0)
                        {
                            UIUtils.CheckAlert(true, "入账原值不能为空！");
                            return 0;
                        }
                        if (Form.JzvalueH.Value.ToString().Length == 0)
                        {
                            UIUtils.CheckAlert(true, "入账原值不能为空！");
                            return 0;
                        }
                        if (Convert.ToDecimal(Form.LjvalueH.Value) < Convert.ToDecimal(Form.JzvalueH.Value) + Convert.ToDecimal(Form.Jzvalue.Value) + Convert.ToDecimal(Form.Yjvalue.Value))
                        {
                            UIUtils.CheckAlert(true, "【入账原值】必须≥【变更后累计折旧+变更前减值准备+变更前预计净残值】");
                            return 0;
                        }
                    }
                    // Both field sets are tested whatever the currency; Convert.ToDecimal turns a
                    // null Value into 0, so an unset set passes.
                    if (Convert.ToDecimal(Form.JzvalueHW.Value) < 0 || Convert.ToDecimal(Form.JzvalueH.Value) < 0)
                    {
                        UIUtils.CheckAlert(true, "累计折旧必须大于或者等于0");
                        return 0;
                    }
                    else if(!Service.assentState( Convert.ToInt32(Form.Card.Value)))
                    {
                        UIUtils.CheckAlert(true, "当前卡片状态必须为【已入账、已折旧】");
                        return 0;
                    }
                    else
                        return 1;
               }
            }

        }

        /// <summary>
        /// Saves as a draft (draft 1, flag 0) after validation passes; nothing is sent unless the
        /// user confirms the dialog.
        /// </summary>
        public void saveOk(object sender, EventArgs e)
        {

            if (doVaildata() == 1)
            {
                // SaveData gives the form's bound values, and the keys below override or add the
                // computed figures for the active currency.
                IHashObject data = Form.SaveData();
                data["btypeid"] = Form.Denominated.Value;
                data["draft"] = 1;
                data["flag"] = 0;
                if (Form.Currency.Text.ToString() != "人民币")
                {
                    data["f_total"] = Convert.ToDecimal(Form.ForeginV.Value);
                    data["total"] = Convert.ToDecimal(Form.LjvalueHW.Value);
                    data["deptotal"] = Convert.ToDecimal(Form.JzvalueHW.Value);
                    data["netvalue"] = Convert.ToDecimal(Form.YjvalueHW.Value);
                    data["f_totaldif"] = Convert.ToDecimal(Form.ForValue.Value);
                    data["totaldif"] = Convert.ToDecimal(Form.ImpValue.Value);
                    data["DepTotalDif"] = Convert.ToDecimal(Form.JzvalueCW.Value);
                    data["netvaluedif"] = Convert.ToDecimal(Form.hlvalueCW.Value);
                }
                else
                {
                    // In 人民币 the foreign-value fields and the rate gain or loss do not apply, so
                    // they are written as zero.
                    data["f_total"] = 0;
                    data["total"] = Convert.ToDecimal(Form.LjvalueH.Value);
                    data["deptotal"] = Convert.ToDecimal(Form.JzvalueH.Value);
                    data["netvalue"] = Convert.ToDecimal(Form.YjvalueH.Value);
                    data["f_totaldif"] = 0;
                    data["totaldif"] = Convert.ToDecimal(Form.LjvalueC.Value);
                    data["DepTotalDif"] = Convert.ToDecimal(Form.JzvalueC.Value);
                    data["netvaluedif"] = 0;
                }
                MessageBoxConfirm.ConfirmOk("当前卡片的【外币原值/入账原值/累计折旧/减值准备/预计净残值/净值】有变化与当前变更单信息不一致，请确认是否更新？\n\n[ 确定 ]将根据卡片实际信息更新  [ 取消 ] 将关闭提示界面返回当前单据界面",
                    delegate
                    {
                        Service.SaveCdata(data, delegate(int result)
                        {
                            // The form closes only on a non-zero result; a zero result leaves it
                            // open with no message.
                            if (result != 0)
                            {
                                Galbenia.Windows.Common.MessageBox.ConfirmOk("更新成功！", () => Form.Close());
                            }
                        });
                    });
            }
        }
        /// <summary>
        /// Opens the card viewer modally for the selected card, filtered only by branch and card
        /// id, with the other filters left as empty strings.
        /// </summary>
        public void doViewCard(object sender, EventArgs e)
        {
            if (Form.Card.Value.ToString().Length > 0)
            {
                IHashObject data = new HashObject();
                data["stypeid"] = Form.Subsite.Value.ToString();
                data["cardids"] = Form.Card.Value.ToString();
                data["dtypeid"] = "";
                data["startdate"] = "";
                data["enddate"] = "";
                data["categoryid"] = "";
                data["businesstypeid"] = "";
                data["assetsstate"] = "";
                data["isCreate"] = "";
                IList ls = Service.GetQuery(data);
                PageAction pAction = CarpaClient.Plug.ObjectFactory.Create<PageAction>(typeof(FixedassetscardEditAction));
                // The form data tagged with type query is used only if the query returns no rows;
                // otherwise each returned row replaces PageParams, and the last row wins.
                pAction.PageParams = Form.SaveData();
                pAction.PageParams["type"] = "query";
                foreach (IHashObject hdh in ls)
                {
                    pAction.PageParams = hdh;
                }
                pAction.ExecuteModal();
            }
            else
            {
                // Reached only when the card value is empty, so the alert condition is true here.
                UIUtils.CheckAlert(string.IsNullOrEmpty(Form.Card.Value.ToString()), "固定资产编号不能为空！");
            }
        }
        /// <summary>
        /// Posts the record with draft 0 and flag 1; unlike saveOk it does not call doVaildata.
        /// </summary>
        public void CompleteSave(object sender, EventArgs e)
        {//过账函数
            IHashObject data = Form.SaveData();
            data["draft"] = 0;
            data["flag"] = 1;
            Service.State(data, delegate(IList result)
            {
                if (result.Count != 0)
                {
                    // The success alert depends on a non-empty result, and its condition is the
                    // negation of UserConfig.AfterSaveNoAlert.
                    UIUtils.CheckAlert(!UserConfig.AfterSaveNoAlert, "你猜单据过账成功没！");
                }
            });
        }
        /// <summary>
        /// Opens the draft picker, and its Ok handler loads the selected row into the form by
        /// replacing PageParams and refreshing.
        /// </summary>
        public void indraft(object sender, EventArgs e)
        {
            var draft = ObjectFactory.Create<CardchangeDraftAction>(typeof(CardchangeDraftAction));
            draft.ExecuteModal();
            draft.Form.Ok += delegate(object sender1, System.ComponentModel.CancelEventArgs e1)
            {
                IHashObject data = draft.ReturnRowData;
                Form.PageParams = data;
                Form.Refresh();
            };
        }
        /// <summary>
        /// Branch change handler: a sfperiod of 0 from the service means the branch has no start
        /// period, so the user is told and the branch selection is cleared when the message is
        /// closed.
        /// </summary>
        public void onChange(object sender, EventArgs e)
        {
            // Without a branch there is nothing to check, and ToString on a null Value would
            // throw.
            if (Form.Subsite.Value == null) return;
            Service.getVerifyID(Form.Subsite.Value.ToString(), delegate(IHashObject result)
            {
                int perid = result.GetValue<int>("sfperiod");
                if (result.GetValue<int>("sfperiod") == 0)
                    Galbenia.Windows.Common.MessageBox.Show("请先设置当前分支机构的启用期间，再执行当前操作！", delegate()
                    {

                        Form.Subsite.Text = "";
                        Form.Subsite.Value = null;
                        Form.Subsite.Value = null; Form.Subsite.Text = ""; 
                    });
            });
        }

        public CardChangeAction(CardChangeForm form)
            : base(form)
        { }
        public CardChangeAction()
        { }

        /// <summary>
        /// Builds the form from its layout file whenever the base asks for one.
        /// </summary>
        protected override CardChangeForm CreateForm()
        {
            return GamlReader.LoadForm<CardChangeForm>("Base/CardChange.gaml");
        }
    }
}
