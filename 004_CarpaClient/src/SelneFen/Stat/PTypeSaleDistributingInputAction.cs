using CarpaClient;
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using Carpa.Collections;
using CarpaClient.Plug;

using SelneFen;
using Galbenia.Common;
using CarpaServer.Stat.Proxy;

using Galbenia;


namespace SelneFen.Stat
{
    /// <summary>
    /// Input form for sales distribution by customer, department, warehouse, staff or area, chosen
    /// by "nflag".
    /// </summary>
    public class PTypeSaleDistributingInputAction : ReportBasePager<PTypeSaleDistributingInputForm, PTypeSaleDistributingInputServiceProxy>
    {       
        public override void Initialize()
        {
            // Read before base.Initialize, as in the purchase input form.
            inputtype = base.PageParams.GetValue<string>("nflag", "");
            base.Initialize();
            this.Form.combill.IsVisible = SysData.CombinAtionProduct;
            this.Form.strStartDate.Text = SysData.MothFirstDay;
            this.Form.strEndDate.Text = SysData.CruDate;
            string nFlag = base.PageParams.GetValue<string>("nflag", "");
            string strTitle = string.Empty;
            // An unknown or empty flag leaves the title empty and no dimension panel changed.
            switch (nFlag)
            {
                // Hdealbtype is not set here, so it keeps its state from the form definition.
                case "B":
                    strTitle = "单位销售分布";
                    this.Form.Hbtype.IsVisible = true;
                    this.Form.Hdtype.IsVisible = false;
                    this.Form.Hetype.IsVisible = false;
                    this.Form.Hktype.IsVisible = false;
                    this.Form.Hareatype.IsVisible = false;
                    this.Form.CheckZero.IsVisible = true;
                    break;
                case "D":
                    this.Form.Hbtype.IsVisible = false;
                    this.Form.Hdealbtype.IsVisible = false;
                    this.Form.Hdtype.IsVisible = true;
                    this.Form.Hetype.IsVisible = false;
                    this.Form.Hktype.IsVisible = false;
                    this.Form.Hareatype.IsVisible = false;
                    strTitle = "部门销售分布";
                    break;
                case "K":
                    strTitle = "仓库销售分布";
                    this.Form.Hbtype.IsVisible = false;
                    this.Form.Hdealbtype.IsVisible = false;
                    this.Form.Hdtype.IsVisible = false;
                    this.Form.Hetype.IsVisible = false;
                    this.Form.Hktype.IsVisible = true;
                    this.Form.Hareatype.IsVisible = false;
                    break;
                case "E":
                    strTitle = "职员销售分布";
                    this.Form.Hbtype.IsVisible = false;
                    this.Form.Hdealbtype.IsVisible = false;
                    this.Form.Hdtype.IsVisible = false;
                    this.Form.Hetype.IsVisible = true;
                    this.Form.Hktype.IsVisible = false;
                    this.Form.Hareatype.IsVisible = false;
                    break;
                case "AREA":
                    strTitle = "地区销售分布";
                    this.Form.Hbtype.IsVisible = false;
                    this.Form.Hdealbtype.IsVisible = false;
                    this.Form.Hdtype.IsVisible = false;
                    this.Form.Hetype.IsVisible = false;
                    this.Form.Hktype.IsVisible = false;
                    this.Form.Hareatype.IsVisible = true;
                    this.Form.CheckZero.IsVisible = true;
                    break;
            }
            this.Form.lblReport.Text = strTitle;
            this.Form.Title = strTitle;
            this.Form.nFlag.Value = nFlag;
            this.Form.Hstype.IsVisible = SysData.IfSType;
            this.Form.vstype.IsVisible = SysData.IfSType; ;
        }
        #region 确认(其他功能)

        public void doConfirm(object sender, EventArgs e)
        {
            IHashObject tagt = this.Form.SaveData();
            IHashObject param = tagt.Clone();
            param["startdate"] = DateUtils.DateToStr(this.Form.strStartDate.Value);
            // nFlag goes through DateToStr even though it holds a flag such as "B".
            param["nflag"] = DateUtils.DateToStr(this.Form.nFlag.Value);
            param["enddate"] = DateUtils.DateToStr(this.Form.strEndDate.Value);
            param["checkzero"] = this.Form.CheckZero.IsChecked;
            param["queryptypeids"] = string.IsNullOrEmpty(param.GetValue<string>("ptypeid")) ? "" : param.GetValue<string>("ptypeid");
            // nType is 0 when hs is checked, 1 otherwise.
            if (this.Form.hs.IsChecked)
                param["nType"] = 0;
            else
                param["nType"] = 1;
            // Each checked box adds ",code", so the result starts with a comma; e.g. xs and xt
            // give ",11,45", trimmed to "11,45" below.
            string billtype ="";
            if (this.Form.ls.IsChecked)//201006 销售订单
            {
                billtype += ",305";
            }
            if (this.Form.xs.IsChecked)
            {
                billtype += ",11";
            }
            if (this.Form.xt.IsChecked)
            {
                billtype += ",45";
            }
            if (this.Form.wj.IsChecked)//201006 委托代销
            {
                billtype += ",141";
            }
            if (this.Form.xh.IsChecked)
            {
                billtype += ",160";
            }
            if (this.Form.lsth.IsChecked)
            {
                billtype += ",215";
            }
            if (this.Form.cck.IsChecked)
            {
                billtype += ",12";
            }
            if (this.Form.cth.IsChecked)
            {
                billtype += ",46";
            }
            // Without any bill type no list is opened; the user only gets an alert.
            if (billtype == "")
            {
                UIUtils.CheckAlert(true, "请选择单据类型！");
            }
            else
            {
                if (billtype.Length > 0)
                {
                    billtype = billtype.Substring(1, billtype.Length - 1);
                }
                param["billtype"] = billtype;
                if (UserConfig.saveinput)
                {
                    schemeEvent.DefaultSchemeRegClick(true);
                }
                ActionFormEvent actionform = new ActionFormEvent();
                PageAction Action;
                // With no product chosen the summary list opens; with a product the per-line page
                // opens and needs the id keys set below.
                if (string.IsNullOrEmpty(param.GetValue<string>("ptypeid")))
                {
                    Action = ObjectFactory.Create<PageAction>(typeof(PTypeSaleDistributingListAction));
                }
                else
                {
                    Action = ObjectFactory.Create<PageAction>(typeof(PTypeSaleDistributingLineAction));
                    string strdtypeid = "", strbtypeid = "", strdealbtypeid = string.Empty, stretypeid = "", strktypeid = "", strareaid = "";
                    switch (param["nflag"].ToString())
                    {
                        case "D":
                            strdtypeid = param.GetValue<string>("dtypeid", "");
                            break;
                        case "B":
                            // For customers both bTypeId and dealbtypeid carry the selected
                            // dealbtypeid.
                            strbtypeid = param.GetValue<string>("dealbtypeid", "");
                            strdealbtypeid = param.GetValue<string>("dealbtypeid", "");
                            break;
                        case "E":
                            stretypeid = param.GetValue<string>("etypeid", "");
                            break;
                        case "K":
                            strktypeid = param.GetValue<string>("ktypeid", "");
                            break;
                        case "AREA":
                            strareaid = param.GetValue<string>("areatypeid", "");
                            break;
                    }
                    // Keys of the dimensions not chosen are sent as empty strings, so only one
                    // dimension filters.
                    param["dTypeId"] = strdtypeid;
                    param["bTypeId"] = strbtypeid;
                    param["eTypeId"] = stretypeid;
                    param["kTypeId"] = strktypeid;
                    param["areatypeid"] = strareaid;
                    param["pTypeId"] = "00000";
                    param["intValue"] = 1;
                    // The line page reads camel-case date keys, so the lower-case values are
                    // copied.
                    param["startDate"] = param["startdate"];
                    param["endDate"] = param["enddate"];
                }
                // With saveinput on, the scheme is saved here a second time, after the one above.
                if (UserConfig.saveinput)
                    schemeEvent.DefaultSchemeRegClick(true);
                actionform.doExecuteMdiClose(Action, param, this.Form);
            }
        }
        #endregion

        public PTypeSaleDistributingInputAction(PTypeSaleDistributingInputForm form)
            : base(form)
        {
        }

        public PTypeSaleDistributingInputAction()
            : base()
        {
        }

        protected override PTypeSaleDistributingInputForm CreateForm()
        {
            return GamlReader.LoadForm<PTypeSaleDistributingInputForm>("Stat/PTypeSaleDistributingInput.gaml");
        }
    }
}
