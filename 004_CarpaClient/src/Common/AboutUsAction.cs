/*
 * Fills an about dialog from the client's registration and system data. Initialize decides once
 * whether registration details may be shown (isOpen), blanks or fills the fields accordingly, then
 * calls VersionDescription, CentificateInfo and BrowserVersion in that order to set the product
 * text, certificate rows and browser version, and afterwards adjusts the logo for V1 and shows the
 * database version. formatDogDate trims registration dates to year-month-day; showUrl and
 * doService are button handlers that open a web page and a modal customer service page.
 */
using System;
using Galbenia.Windows.Common;
using System.Windows.Browser;
using Galbenia.Windows.Controls;
using CarpaServer.Common.Proxy;
using Galbenia.Windows.Gaml;
using Carpa.Collections;
using Galbenia.Common;
using CarpaClient.Plug;


namespace CarpaClient.Common
{
    public class AboutUsAction:PageAction<AboutUsForm,AboutUsServiceProxy>
    {
        public override void Initialize()
        {
            base.Initialize();
            int isOpen=0;
            // An empty OffLine value counts as "2", which is outside the accepted set, so isOpen
            // stays 0.
            string offline=string.IsNullOrEmpty(SysData1.OffLine)?"2":SysData1.OffLine;
            // Only these four OffLine values let the ZCFlag test run, and isOpen becomes 1 only
            // when ZCFlag is also "1": OffLine "4" with ZCFlag "1" gives 1, OffLine "4" with an
            // empty ZCFlag gives 0.
            if (offline == "0" || offline == "4" || offline == "6" || offline == "8")
            {
                //是否是正常录入的狗号（双向）
                string zcFlag = string.IsNullOrEmpty(SysData1.ZCFlag) ? "0" : SysData1.ZCFlag;
                if (zcFlag == "1")
                    isOpen = 1;
            }

            // With isOpen 0 all six registration fields show empty text.
            this.Form.companyName.Text = isOpen==0?"":SysData1.Company;
            this.Form.areaName.Text = isOpen == 0 ? "" : SysData1.AreaName;
            this.Form.dogNo.Text = isOpen == 0 ? "" : SysData1.DogNo;
            this.Form.seriaNo.Text = isOpen == 0 ? "" : SysData1.SeriaNo;
            this.Form.useDate.Text = isOpen == 0 ? "" : formatDogDate(SysData1.UseDate); // 到期日期
            this.Form.zcDate.Text = isOpen == 0 ? "" : formatDogDate(SysData1.ZCDate);

            // 如果是虚拟狗，不显示加密序列号
            if (isOpen ==1)
            if (string.IsNullOrEmpty(SysData1.SeriaNo))
            {
                this.Form.serialNoT.IsVisible = false;
                this.Form.seriaNo.IsVisible = false;
            }

            string stagesEndDate = SysData1.isSstagesEndDate;

            // An empty string or either spelling of the placeholder checked here hides the
            // end-date row; any other value is shown as it is.
            if (!stagesEndDate.Equals("1900-01-01") && !stagesEndDate.Equals("1900-1-1") && !stagesEndDate.Equals(""))
            {
                this.Form.EndDate.Text = stagesEndDate;
            }
            else
            {
                this.Form.EDate.IsVisible = false;
            }


            //增加到期时间
            this.Form.EDate.IsVisible = isOpen == 1;

            // The line is visible only when SysData.dlinfo has text, but its text is built either
            // way, with AppUtils.Left applied to comData's string value and 10.
            this.Form.dlinfo.IsVisible = !string.IsNullOrEmpty(SysData.dlinfo);
            this.Form.dlinfo.Text = string.Format("{0}{1} {2}{3}", "备注：本系统经过 [", SysData.dlinfo, AppUtils.Left(this.Form.comData.Value.ToString(), 10), "] 定制");
            VersionDescription();
            CentificateInfo();
            BrowserVersion();
            // 零售用户数
            this.Form.posUserLb.Text = "零售终端: " + SysData1.PosUserCount + " 站点";

            // Runs after CentificateInfo, so for V1 this logo height replaces the 356 or 312 set
            // there.
            if (AppUtilsClient.IsV1Version())
            {
                this.Form.logo.Width = 140;
                this.Form.logo.Height = 364;
            }

            this.Form.vercomment.Text = string.Format("数据库版本：{0}", SysData.vercomment);
        }

        /// <summary>
        /// 处理到期日期只显示年月日
        /// </summary>
        /// <param name="udate"></param>
        public string formatDogDate(string udate)
        {
            string rString = "";
            if (string.IsNullOrEmpty(udate))
            {
                // Null or empty input is returned unchanged.
                rString = udate;
            }
            else
            {

                // Only the part before the first space is parsed, so a value carrying a time after
                // the date keeps just the date, which is then written as yyyy-MM-dd with the
                // invariant culture.
                string[] uDate = udate.Split(' ');
                if (uDate.Length > 0)
                {

                    rString = Convert.ToDateTime(uDate[0]).ToString("yyyy-MM-dd",   //自定义格式化字符串 
                           System.Globalization.DateTimeFormatInfo.InvariantInfo); //默认时的语言环境

                }
            }
            return rString;
        }

        /// <summary>
        /// 版本号与业务描述
        /// </summary>
        private void VersionDescription()
        {
            string descriptionStr = "";
            // The checks run in A8, V1, V3 order and the first match wins; no match leaves the
            // description empty. ServerContext["productName"] fills each {0}.
            if (AppUtilsClient.IsA8Version())
            {
                descriptionStr = string.Format("      {0}，蕴含国内企业先进管理模式，集成了数万家企业的管理实践，面向IT、通讯、电子、电器、食品、五金、建材和农资等多个细分行业，提供完整的信息化解决方案。\r\n      {0}采用B/S架构，通过Internet，企业总部与异地分支机构在同一平台上协同办公，实现“分散业务，集中管理”，帮助企业提升核心竞争力。", ServerContext["productName"]);
            }
            else if (AppUtilsClient.IsV1Version())
            {
                descriptionStr = string.Format("      {0}，是针对快速成长的小型企业全方位管理的信息化整体解决方案。集进销存、往来、费用、会员、零售管理于一体，通过互联网访问使用，在系统上实现企业即时协同办公。对企业业务各个环节实现流程式管控，对核心业务做到事前计划、事中控制、事后分析，通过建立业务数据信息共享平台，解决企业各部门之间数据不能及时共享的问题，确保企业能在高速发展中做到业务平稳运行。", ServerContext["productName"]);
            }
            else if (AppUtilsClient.IsV3Version())
            {
                descriptionStr = string.Format("      {0}，吸取了SCM、ERP、CRM的精神，集成了企业的物流、分销和办公系统等子系统，该系统根据目前大多数企业现状出发，在物流处理方面比较完善，业务流程控制能够很清晰地反映供应链上的实际情况，强大的网络权限控制，让所有与企业相关的经销商、客户广泛地参与进来，真正实现“分布应用、集中处理”。", ServerContext["productName"]);
            }
            this.Form.descriptionText.Text = descriptionStr;
        }

        /// <summary>
        /// 证书编号与证书个数 
        /// </summary>
        private void CentificateInfo()
        {
            // Certificate rows appear only for user "00001" when SYSTEM_VALIDNUMBER has text; that
            // branch sets the panel to 218 and the logo to 356, while the other branch uses 206
            // and 312 and hides all four certificate controls.
            if (UserInfo.UserID == "00001"
                && !string.IsNullOrEmpty(this.Form.SYSTEM_VALIDNUMBER.ToString()))
            {
                string strTemp = "";
                this.Form.pControl.Height = 218;
                this.Form.logo.Height = 356;
                this.Form.CentificateNo.IsVisible = true;
                this.Form.CentificateNum.IsVisible = true;
                // 如果为虚拟狗则证书编号与证书个数不显示
                if (!string.IsNullOrEmpty(SysData1.DogNo) && SysData1.ZCFlag == "1") //限制ZCFlag=1时才显示，用户替换狗时会出现这种情况
                {
                    this.Form.CentificateNo.Text = string.IsNullOrEmpty(SysData1.CentificateNo) ? strTemp : SysData1.CentificateNo;
                    this.Form.CentificateNum.Text = string.IsNullOrEmpty(SysData1.CentificateNum) ? strTemp : SysData1.CentificateNum;
                    if (string.IsNullOrEmpty(SysData1.CentificateNo))
                    {
                        this.Form.CNo.IsVisible = false;
                        this.Form.CentificateNo.IsVisible = false;
                    }
                    if (string.IsNullOrEmpty(SysData1.CentificateNum))
                    {
                        this.Form.CNum.IsVisible = false;
                        this.Form.CentificateNum.IsVisible = false;
                    }
                }
            }
            else
            {
                this.Form.pControl.Height = 206;
                this.Form.logo.Height = 312;
                this.Form.CNo.IsVisible = false;
                this.Form.CNum.IsVisible = false;
                this.Form.CentificateNo.IsVisible = false;
                this.Form.CentificateNum.IsVisible = false;
            }
        }
        public void showUrl(object sender, EventArgs e)
        {
            BrowserUtils.Navigate("http://www.vendor.example");
        }
        public void doService(object sender, EventArgs e)
        {
            PageAction custAction = ObjectFactory.Create<PageAction>(typeof(CustServiceAction));
            custAction.ExecuteModal();
        }

        public AboutUsAction(AboutUsForm form)
            : base(form)
        {
        }

        public AboutUsAction()
            : base()
        {
        }

        protected override AboutUsForm CreateForm()
        {
            return GamlReader.LoadForm< AboutUsForm>("Common/AboutUs.gaml");
        }

        private void BrowserVersion()
        {
            // Outside the dedicated browser nothing is changed, so the label keeps the visibility
            // the form defines.
            if (CarpaBrowser.IsRunning == false)
                return;
            if (string.IsNullOrEmpty(CarpaBrowser.VersionInfo))
            {
                this.Form.lbBrowserVersion.IsVisible = false;
            }
            else
            {
                // Only the first comma-separated part of VersionInfo is shown, prefixed with "v".
                string[] sss = CarpaBrowser.VersionInfo.Split(',');
                this.Form.lbBrowserVersion.Text = string.Format("专用浏览器版本：v{0}", sss[0]);
                this.Form.lbBrowserVersion.IsVisible = true;
            }
        
        }
    }


}
