/*
 * Lets the user pick a member card from a query grid and hands its fields back to the caller in
 * resultObj. Initialize reads CondFlag, which defaults to 0, and allows grid expressions only with
 * write access to permission 441. Confirming, by button or by double-click, copies the selected
 * row into resultObj and closes as OK. After loading, a single result on a single page confirms
 * itself unless an Auto parameter is given, and expressions are switched off.
 */
using CarpaServer.Other.VipCard.Proxy;
using System;
using System.Windows;
using Carpa.Collections;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using CarpaClient.Tc;
using SelneFen.Common;
using CarpaServer.Common.Proxy;
using CarpaClient.Other.VipCard;
using CarpaClient.Common;

namespace SelneFen.Other.VipCard
{
    //////////////////会员卡[condFlag=1:调用挂单]
    //////////////////会员卡[条件查询][VipQueryCondSV.gaml]
    public class VipQueryCondSVAction : PageAction<VipQueryCondSVForm, VipQueryCondSVServiceProxy>
    {
        //返回对象
        public IHashObject resultObj = new HashObject();
        //会员管理-会员有效期. 返回对象
        public IHashObject result = new HashObject();

        /// <summary>
        /// Zero adds btypeid and nowtotal to the result in DoOK; any other value leaves them out.
        /// </summary>
        private int condFlag;

        public override void Initialize()
        {
            base.Initialize();

            //condFlag=0:调用开单[运行页面出现]
            condFlag = PageParams.GetValue<int>("CondFlag", 0);

            //查询此项权限，有权限修改此项时，"卡类型"以后项可修改。有权限格式条件
            this.Form.Grid.AllowExpression = LimitUtils.Limit(441, OperatorLimit.WriteEnable) ? true : false;
        }

        //确定
        internal void DoOK(object sender, EventArgs e)
        {
            IHashObject rowData = this.Form.Grid.SelectedRowData;

            // With no row selected the dialog stays open and resultObj is left unchanged.
            if (rowData == null)
                return;

            if (condFlag == 0)
            {
                resultObj["btypeid"] = rowData.GetValue<string>("btypeid", "");
                resultObj["nowtotal"] = rowData.GetValue<float>("nowtotal", (float)0);
            }
            resultObj["cardid"] = rowData.GetValue<string>("cardid", "");
            resultObj["cardno"] = rowData.GetValue<string>("cardno", "");
            resultObj["holdername"] = rowData.GetValue<string>("holdername", "");
            // Only the card type name is trimmed; the other values are copied as they are, with an
            // empty string or zero given as the default for a missing field.
            resultObj["cardtypename"] = rowData.GetValue<string>("cardtypename", "").Trim();
            resultObj["holdertel"] = rowData.GetValue<string>("holdertel", "");
            resultObj["definput"] = rowData.GetValue<string>("definput", "");
            resultObj["cardstate"] = rowData.GetValue<int>("cardstate", 0);
            resultObj["validdateflag"] = rowData.GetValue<int>("validdateflag", 0);
            resultObj["lsvippwd"] = rowData.GetValue<int>("lsvippwd", 0);
            this.Form.DoOk();
        }

        //取消
        internal void DoCancle(object sender, EventArgs e)
        {
            this.Form.DoCancel();
        }

        internal void DoRowDoubleClickGrid(object sender, EventArgs e)
        {
            this.DoOK(sender, e);
        }

        /// <summary>
        /// 加载完毕后事件，如果只有一条数据则默认选中
        /// </summary>
        internal void DoLoaded(object sender, EventArgs e)
        {
            // Auto-confirm runs only when Auto is missing or empty; for example, Auto "1" leaves
            // the single row for the user to confirm.
            if (string.IsNullOrEmpty(PageParams.GetValue<string>("Auto", "")))
            {
                var list = this.Form.Grid.DataSource;
                if (list.Count == 1 && this.Form.Grid.Pager.PageCount == 1)
                {
                    this.DoOK(sender, e);
                }
            }
            // This is set on every load, regardless of the permission checked in Initialize.
            this.Form.Grid.AllowExpression = false;
        }

        #region Action构造相关代码
        //构造
        public VipQueryCondSVAction(VipQueryCondSVForm form)
            : base(form)
        {
        }
        public VipQueryCondSVAction()
            : base()
        {
        }

        protected override VipQueryCondSVForm CreateForm()
        {
            return GamlReader.LoadForm<VipQueryCondSVForm>("Other/VipCard/VipQueryCondSV.gaml");
        }
        #endregion
    }
}
