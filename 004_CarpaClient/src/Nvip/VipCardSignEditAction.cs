/*
 * Runs the VIP card add/modify form by snapshotting its starting values, filling in the card
 * type's default, keeping the stored-value balance in step with its two amount fields, looking up
 * the issuing employee and saving through the service proxy. Initialize must run before doConfirm,
 * because a successful add resets the form from the snapshot taken there. When Form.ntype is "m"
 * the save is a Modify of Form.cid; any other value saves an Add with id "0". Result codes from
 * Save are turned into messages by ShowAlertMessage, and only the add path handles success itself.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using Carpa.Collections;
using Galbenia.Common;
using Carpa.Net;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using CarpaServer.Nvip.Proxy;


namespace CarpaClient.Nvip
{
    public class VipCardSignEditAction : PageAction<VipCardSignEditForm, VipCardSignEditServiceProxy>
    {
        #region override


         /// <summary>
         /// Snapshot of the form's initial field values, taken once in Initialize and cloned back
         /// into the form after each successful add, so the next card starts from the same
         /// defaults.
         /// </summary>
         private IHashObject datasource = new HashObject();

        /// <summary>
        /// Controls are read only after base.Initialize, which is expected to have created the
        /// form; most values are stored as strings.
        /// </summary>
        public override void Initialize()
        {
            base.Initialize();
            //设置数据源
            datasource["lx"] = Form.lx.Value.ToString();
            datasource["yh"] = Form.yh.Text;
            datasource["xb"] = Form.xb.Value.ToString();
            datasource["sr"] = Form.sr.Value.ToString();
            datasource["fk"] = Form.fk.Value.ToString();
            datasource["yx"] = Form.yx.Value.ToString();
            datasource["zt"] = Form.zt.Value.ToString();
            datasource["csje"] = Form.csje.Value.ToString();
            datasource["csjf"] = Form.csjf.Value.ToString();
            // The three amount fields are reset to 0 rather than copied, so a cleared form starts
            // with no opening, accumulated or stored balance.
            datasource["qcje"] = 0;
            datasource["ljje"] = 0;
            datasource["czye"] = 0;
        }
        #endregion


        #region public

        /// <summary>
        /// Asynchronous lookup: the card type value goes to the service and dzm receives the result
        /// list when it returns.
        /// </summary>
        public void doChangeLx(object sender, EventArgs e)
        {
            Service.GetWebVipCardLx(Form.lx.Value.ToString(), dzm);

        }

        public void doChangeTotal(object sender, EventArgs e)
        {
            // Convert.ToDecimal turns a null value into 0, so an empty amount counts as zero; for
            // example, qcje 100 with ljje empty gives czye 100.
            Form.czye.Value = Convert.ToDecimal(Form.qcje.Value) + Convert.ToDecimal(Form.ljje.Value);
        }

        public void doConfirm(object sender, EventArgs e)
        {
            IHashObject data = Form.SaveData();
            data["fk"] = DateUtils.DateToStr(data["fk"]);
            data["yx"] = DateUtils.DateToStr(data["yx"]);
            // A missing birthday is sent as the fixed date "1980-01-01" instead of null, while
            // issue and expiry dates are always converted.
            if(data["sr"]==null) data["sr"]="1980-01-01"; else data["sr"] = DateUtils.DateToStr(data["sr"]);
            
            
            data["fkr"] = Form.etypeFullName.Text;
            string Action = "Add";
            string cid = "0";
            // codes and names are parallel comma lists: the Nth code maps to the Nth message, so
            // code 0 shows the last text.
            string codes = "-1,-2,-3,0";
            string names = "该会员卡号已经存在,录入数据失败，请确认后重试,发卡人无效或不在权限范围内，请确认后重试,保存数据成功";
            // Modify path: the existing card id replaces "0".
            if (Form.ntype.Value.ToString().ToLower() == "m")
            {
                Action = "Modify";
                cid = Form.cid.Value.ToString();
                // state holds the status loaded with the card; when the user picked a different zt
                // status, the save runs only after the user confirms the change in the dialog.
                if (Form.state.Value.ToString() != Form.zt.Value.ToString())
                {
                    MessageBoxConfirm.ConfirmOk("您将" + Form.zt.Text + "该VIP用户卡，是否确定？", delegate()
                    {
                        Service.ShowWaiting(Form, "请稍候...");
                        Service.Save(data, Action, cid, data["fkr"].ToString(), delegate(int r)
                        {
                            new ShowAlertMessage(r, codes, names).doShowMessageDelegateOkCancel(0, Form, true, false);
                        });

                    });
                }
                else
                {
                    Service.ShowWaiting(Form, "请稍候...");
                    Service.Save(data, Action, cid, data["fkr"].ToString(), delegate(int r)
                        {
                            new ShowAlertMessage(r, codes, names).doShowMessageDelegateOkCancel(0, Form, true, false);
                        });

                }
            }
            else
            {
                // Add path: success is handled here, so the form stays open for entering the next
                // card.
                Service.ShowWaiting(Form, "请稍候...");
                Service.Save(data, Action, cid, data["fkr"].ToString(), delegate(int r)
                {
                    if (r == 0)
                    {

                        string msg = "保存数据成功！";
                        Galbenia.Windows.Common.MessageBox.Show(msg, delegate()
                        {
                            // Clone gives the form a fresh copy, so edits to the next card do not
                            // change the stored snapshot.
                            Form.DataSource = datasource.Clone();
                            Form.kh.Focus();
                        });
                    }
                    else
                        new ShowAlertMessage(r, codes, names).doShowMessageDelegateOkCancel(0, Form, false, false);
                });
            }
        }

        public void doClose(object sender, EventArgs e)
        {
            Form.DoOk();
        }

        /// <summary>
        /// Enter in the employee selector: resolves the typed text to one employee and, when one is
        /// found, cancels the default Enter handling.
        /// </summary>
        public void doEmpEnterPress(object sender, EnterPressEventArgs e)
        {
            SelectorEdit ctrl = (SelectorEdit)sender;

            // Text that is already filled and unchanged means the current selection stands, so no
            // new search is run.
            if (ctrl.Text != "" && ctrl.IsTextChanged == false)
            {
                e.Cancel = true;
                return;
            }

            string search = ctrl.Text;
            // Empty text returns without cancelling, leaving the event to its default handling.
            if (search == "") return;
            IHashObject result = Service.Search("employee", search, "34");
            if (result != null)
            {
                // An empty typeid counts as no match, and the event is left uncancelled.
                if (result["typeid"].ToString() != "")
                {
                    ctrl.Value = result["typeid"].ToString();
                    ctrl.Text = result["fullname"].ToString();
                    Form.DataController.SetValue(ctrl.DataField, result["typeid"]);
                    e.Cancel = true;
                }
            }
        }


        #endregion

        #region private method
        /// <summary>
        /// Callback for GetWebVipCardLx: the third element of the result list becomes the yh text.
        /// </summary>
        private void dzm(IList result)
        {
            Form.yh.Text = result[2].ToString();
        }
        #endregion

        #region chkChange
        /// <summary>
        /// qcje can only become editable when inicanmodify is "t" and iniModifyTotal is "1".
        /// Unchecking then clears qcje and recomputes czye rounded to 2 places, so qcje 50 and ljje
        /// 20.456 give 20.46. When inicanmodify is not "t", nothing changes.
        /// </summary>
        public void doChkChange(object sender, EventArgs e)
        {
            if (Form.inicanmodify.Value.ToString().ToLower() == "t")
            {
                if (Form.iniModifyTotal.Value.ToString() == "1")
                {
                    if (Form.chk.IsChecked)
                    {
                        Form.qcje.IsReadOnly = false;
                    }
                    else
                    {
                        Form.qcje.IsReadOnly = true;
                        Form.qcje.Value = 0;
                        Form.czye.Value = Math.roundTo(Convert.ToDecimal(Form.qcje.Value) + Convert.ToDecimal(Form.ljje.Value), 2);
                    }
                }
                else
                {
                    Form.qcje.IsReadOnly = true;
                }

            }
        }
        #endregion

        #region constructor
        public VipCardSignEditAction(VipCardSignEditForm form)
            : base(form) { }

        public VipCardSignEditAction() { }
        #endregion

        #region override
        protected override VipCardSignEditForm CreateForm()
        {
            // Form layout comes from the gaml resource at this relative path.
            return GamlReader.LoadForm<VipCardSignEditForm>("Nvip/VipCardSignEdit.gaml");
        }
        #endregion
    }
}
