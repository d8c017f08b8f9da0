using System;
using System.Collections;

using Galbenia.Windows.Controls;
using Galbenia.Windows.Common;
using Galbenia.Windows.Gaml;
using Carpa.Collections;
using CarpaServer.Account.Proxy;
using CarpaClient.AC;
using CarpaClient.Plug;

namespace CarpaClient.Account
{
    /// <summary>
    /// 减值准备冲减（资产卡片的减值准备变更）：资产变动记录（sourceid 1）、卡片历史（billtype -1）与凭证列表打开。
    /// 非零的 "id" 打开已有记录只读查看；否则选择卡片、录入本次变动的减值准备后保存。
    /// 写法同 FixedAssetsDepreciationChangeAction（卡片、核算单位、保存前的检查），
    /// 凭证的生成与查看同 FixedDepartmentChangeAction。
    /// </summary>
    public class ProvisionForImpairmentAction : ReportBasePager<ProvisionForImpairmentForm, ProvisionForImpairmentServiceProxy>
    {
        public ProvisionForImpairmentAction(ProvisionForImpairmentForm form) : base(form) { }
        public ProvisionForImpairmentAction() { }

        protected override ProvisionForImpairmentForm CreateForm()
        {
            return GamlReader.LoadForm<ProvisionForImpairmentForm>("Account/ProvisionForImpairment.gaml");
        }

        public override void Initialize()
        {
            base.Initialize();
            Form.businessdate.IsEnabled = Limit.LIMIT_UPDATE_BILLDATE;
        }

        /// <summary>
        /// 卡片带出的金额：各金额框按自己的数据字段取值
        /// </summary>
        private void FillAmounts(IHashObject data)
        {
            foreach (NumberEdit edit in new NumberEdit[] { Form.Total, Form.DepTotal, Form.DevalueReady, Form.NetValue })
                edit.Value = data == null ? null : data[edit.DataField];
        }

        private void ClearCard()
        {
            Form.CardFullName.Text = "";
            Form.CardFullName.Value = "";
            Form.CardUserCode.Text = "";
            Form.CardUserCode.Value = "";
            FillAmounts(null);
            Form.ChangeDevalueReady.Value = null;
        }

        public void doLoaded(object sender, EventArgs e)
        {
            bool readOnly = PageParams.GetValue<int>("isreadonly", 0) == 1;
            bool hasVoucher = !string.IsNullOrEmpty(PageParams.GetValue<string>("voucherid", string.Empty));
            Form.btnVoucher.IsVisible = readOnly && !hasVoucher && SysData.isuseacsystem;
            Form.btnVoucherView.IsVisible = readOnly && hasVoucher && SysData.isuseacsystem;
            if (PageParams.GetValue<int>("id", 0) == 0)
                return;
            string id = PageParams.GetValue<string>("id");
            Service.doGetInformation(id, delegate(IHashObject data)
            {
                Form.StypeId.IsEnabled = false;
                Form.CardFullName.IsEnabled = false;
                Form.CardUserCode.IsEnabled = false;
                Form.businessdate.IsEnabled = false;
                Form.ChangeDevalueReady.IsEnabled = false;
                Form.OK.IsVisible = false;

                Form.DataSource = data;
                Form.StypeId.Form.DataController.SetValue(Form.StypeId.DisplayField, data.GetValue<string>("sfullname"));
                Form.StypeId.Form.DataController.SetValue(Form.StypeId.DataField, data.GetValue<string>("stypeid"));
                Form.CardUserCode.Form.DataController.SetValue(Form.CardUserCode.DisplayField, data.GetValue<string>("usercode"));
                Form.CardUserCode.Form.DataController.SetValue(Form.CardUserCode.DataField, data.GetValue<string>("cardid"));
                Form.CardFullName.Form.DataController.SetValue(Form.CardFullName.DisplayField, data.GetValue<string>("fullname"));
                Form.CardFullName.Form.DataController.SetValue(Form.CardFullName.DataField, data.GetValue<string>("cardid"));
            });
        }

        /// <summary>
        /// 核算单位选择清空信息
        /// </summary>
        public void doClear(object sender, EventArgs e)
        {
            if (Form.StypeId.Value != null) Service.getVerifyID(Form.StypeId.Value.ToString(), delegate(IHashObject result)
            {
                if (result.GetValue<int>("sfperiod") == 0)
                {
                    MessageBox.Show("请先设置当前分支机构的启用期间，再执行当前操作！", delegate
                    {
                        Form.StypeId.Text = "";
                        Form.StypeId.Value = null;
                    });
                }
            });
            ClearCard();
        }

        /// <summary>
        /// 资产卡片（编号与名称两个选择框共用，Tag 2 为名称、3 为编号）
        /// </summary>
        public void doCardChange(object sender, EventArgs e)
        {
            var selector = sender as XWSelectorEdit;
            var cardId = Convert.ToString(selector.Value);
            if (string.IsNullOrEmpty(cardId))
            {
                ClearCard();
                return;
            }
            Service.doGetOldInformation(cardId, delegate(IHashObject data)
            {
                if (data == null || data.Count == 0)
                    return;
                Form.Dispatcher.BeginInvoke(() =>
                {
                    if (selector.Tag.ToString() == "2")
                    {
                        Form.CardFullName.Text = data.GetValue<string>("fullname");
                        Form.CardFullName.Value = data["cardid"];
                    }
                    else if (selector.Tag.ToString() == "3")
                    {
                        Form.CardUserCode.Text = data.GetValue<string>("usercode");
                        Form.CardUserCode.Value = data["cardid"];
                    }
                    FillAmounts(data);
                });
                if (selector.Tag.ToString() == "2")
                {
                    Form.DataController.SetValue(Form.CardFullName.DataField, data["cardid"]);
                    Form.DataController.SetValue(Form.CardFullName.DisplayField, data.GetValue<string>("fullname"));
                }
                else if (selector.Tag.ToString() == "3")
                {
                    Form.DataController.SetValue(Form.CardUserCode.DataField, data["cardid"]);
                    Form.DataController.SetValue(Form.CardUserCode.DisplayField, data.GetValue<string>("usercode"));
                }
            });
        }

        /// <summary>
        /// 查看源卡片
        /// </summary>
        public void doViewCard(object sender, EventArgs e)
        {
            if (Form.CardUserCode.Value == null || Form.CardUserCode.Value.ToString() == "")
                return;
            PageAction action = ObjectFactory.Create<PageAction>(typeof(CarpaClient.Base.FixedassetscardEditAction));
            action.PageParams["type"] = "query";
            action.PageParams["cardid"] = Form.CardUserCode.Value;
            action.ExecuteModal();
        }

        /// <summary>
        /// 保存前的检查（同 FixedAssetsDepreciationChangeAction：分支机构开账、初始化，财务期间，之后的操作记录）
        /// </summary>
        private void CheckInfo(IHashObject data)
        {
            if (Service.VerifyStypeid(data.GetValue<string>("stypeid")))
            {
                if (AppUtilsClient.produceName.Equals("V3"))
                    UIUtils.CheckError(true, "系统未开账，不能进行变更操作！");
                else
                    UIUtils.CheckError(true, "所选分支机构未开账，不能进行变更操作！");
            }
            if (Service.VerifyStypeid1(data.GetValue<string>("stypeid")))
            {
                if (AppUtilsClient.produceName.Equals("V3"))
                    UIUtils.CheckError(true, "系统未初始化，不能进行变更操作！");
                else
                    UIUtils.CheckError(true, "所选分支机构未初始化，不能进行变更操作！");
            }
            if (Service.VerifyBusinessdate1(data))
                UIUtils.CheckError(true, "业务日期请选择在该财务期间内！");
            if (Service.VerifyBusinessdate(data))
                UIUtils.CheckError(true, "资产编号" + data.GetValue<string>("usercode", string.Empty) + "在本单据日期之后已有操作记录，不能进行变更操作");
        }

        /// <summary>
        /// 确定：检查后保存；保存结果为 [状态, 错误信息]，0 为成功
        /// </summary>
        public void doConfirm(object sender, EventArgs e)
        {
            var data = Form.SaveData(false, true);
            data["cardid"] = Form.CardUserCode.Value;
            CheckInfo(data);
            Service.Save(data, delegate(IList result)
            {
                var backFlag = Convert.ToInt32(result[0]);
                var errInfo = Convert.ToString(result[1]);
                if (errInfo == string.Empty)
                    errInfo = "发生异常错误，错误类型1001";
                if (backFlag == 0)
                {
                    XWClientBaseInfoCache.InvalidateBaseInfoCache("assets", data["cardid"]);
                    Form.PageParams["ischange"] = true;
                    new MessageBoxDelegate().doMessageBoxDelegateOk("保存成功!", Form);
                }
                else
                    new MessageBoxDelegate().doMessageBoxDelegateOk(errInfo, Form);
                Form.Close();
            });
        }

        /// <summary>
        /// 生成凭证（已保存的记录，type 2）
        /// </summary>
        public void doVoucher(object sender, EventArgs e)
        {
            IHashObject data = Form.SaveData(false, true);
            IHashObject data1 = new HashObject();
            data1["id"] = PageParams["id"];
            data1["businessdate"] = data["businessdate"];
            data1["type"] = 2;
            data1["templetid"] = 0;
            Service.SaveVoucher(data1, delegate(bool ok)
            {
                if (ok)
                {
                    Form.btnVoucher.IsVisible = false;
                    Form.PageParams["ischange"] = true;
                }
                UIUtils.CheckAlert(ok, "凭证生成成功！");
            });
        }

        /// <summary>
        /// 查看凭证
        /// </summary>
        public void doVoucherView(object sender, EventArgs e)
        {
            object voucherid = PageParams["voucherid"];
            if (SysData.NewVoucherShow)
            {
                SpecialtyUIVoucherBill vForm = new SpecialtyUIVoucherBill();
                vForm.PageParams.Add("billnumberid", voucherid);
                vForm.PageParams.Add("showsourcebill", "1");
                vForm.PageParams.Add("isquerymodify", "-1");
                vForm.PageParams.Add("isreadonly", 1);
                vForm.PageParams.Add("queryauditatype", 1);
                vForm.Closed += (sender1, e1) =>
                {
                    if (vForm.PageParams.GetValue<bool>("deleted"))
                    {
                        PageParams["voucherid"] = "";
                        Form.btnVoucher.IsVisible = true;
                        Form.btnVoucherView.IsVisible = false;
                        Form.PageParams["ischange"] = true;
                    }
                };
                vForm.ShowModal();
            }
            else
            {
                PageAction action = ObjectFactory.Create<PageAction>(typeof(VoucherBillAction));
                action.PageParams.Add("billnumberid", voucherid);
                action.PageParams.Add("showsourcebill", "1");
                action.PageParams.Add("isquerymodify", "-1");
                action.PageParams.Add("isreadonly", 1);
                action.Form.Width = 980;
                action.Form.Height = 600;
                action.ExecuteModal();
                action.Form.Closed += (sender1, e1) =>
                {
                    if (action.Form.PageParams.GetValue<bool>("deleted"))
                    {
                        PageParams["voucherid"] = "";
                        Form.btnVoucher.IsVisible = true;
                        Form.btnVoucherView.IsVisible = false;
                        Form.PageParams["ischange"] = true;
                    }
                };
            }
        }
    }
}
