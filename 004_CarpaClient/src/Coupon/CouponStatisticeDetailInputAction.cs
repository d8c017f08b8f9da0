/*
 * Collects coupon statistics conditions and hands them to a detail report page. doConfirm turns
 * the form into a parameter set, joining the ticked state and type boxes into comma-separated code
 * lists. It keeps the set in actiondata and copies it into the new detail action's PageParams.
 * With OpenType 1 in PageParams the form just closes through DoOk and the detail page is not
 * opened; otherwise the detail page opens as MDI and this form closes.
 */
using System;
using CarpaClient;
using Carpa.Collections;
using System.Collections.Generic;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Common;
using CarpaServer.Account.Proxy;
using CarpaServer.Coupon.Proxy;

namespace CarpaClient.Coupon
{
    /// <summary>
    /// 优惠券统计明细查询条件
    /// </summary>
    public class CouponStatisticeDetailInputAction
        : ReportBasePager<CouponStatisticeDetailInputForm, CouponStatisticeDetailInputServiceProxy>
    {
        /// <summary>
        /// 初始化
        /// <para>页面初始化的时候要做的业务可以写在这个方法里（可选）</para>
        /// </summary>
        public override void Initialize()
        {
            base.Initialize();
            
        }

        public CouponStatisticeDetailInputAction(CouponStatisticeDetailInputForm form)
            : base(form)
        {
        }

        public CouponStatisticeDetailInputAction()
        {
        }

        #region 重写CreateForm方法
        /// <summary>
        /// 重写CreateForm方法
        /// <para>创建当前页面实例并返回</para>
        /// </summary>
        /// <returns>返回当前页面实例</returns>
        protected override CouponStatisticeDetailInputForm CreateForm()
        {
            return Galbenia.Windows.Gaml.GamlReader.LoadForm<CouponStatisticeDetailInputForm>("Coupon/CouponStatisticeDetailInput.gaml");
        }

        #endregion

        public Carpa.Collections.IHashObject actiondata = null;
        internal void doConfirm(object sender, EventArgs e)
        {
            IHashObject param = Form.SaveData();
            CouponStatisticeDetailAction action = CarpaClient.Plug.ObjectFactory.Create<CouponStatisticeDetailAction>(typeof(CouponStatisticeDetailAction));

            #region 保存页面输入参数
            if (UserConfig.saveinput)
            {
                schemeEvent.DefaultSchemeRegClick(true);
            }
            #endregion

            #region 券状态

            // Each ticked state box appends its codes with a leading comma, and one box adds two
            // codes. For example, ticking the first two boxes gives ",1,2,6".
            string couponstateParam = string.Empty;
            if (Form.zk.IsChecked)
            {
                couponstateParam += ",1";
            }
            if (Form.ck.IsChecked)
            {
                couponstateParam += ",2,6";
            }
            if (Form.stypeck.IsChecked)
            {
                couponstateParam += ",7";
            }
            if (Form.xf.IsChecked)
            {
                couponstateParam += ",3";
            }
            if (Form.xfhc.IsChecked)
            {
                couponstateParam += ",4";
            }
            if (Form.xfth.IsChecked)
            {
                couponstateParam += ",5";
            }
            // The leading comma is cut off, so ",1,2,6" becomes "1,2,6"; with nothing ticked the
            // list stays empty.
            couponstateParam = string.IsNullOrEmpty(couponstateParam) ? "" : couponstateParam.Substring(1, couponstateParam.Length - 1);

            #endregion

            #region 优惠券种类

            // Type codes 1 to 3 are built and trimmed the same way; for example, the first and
            // third boxes give "1,3".
            string coupontypeParam = string.Empty;
            if (Form.Coupondjq.IsChecked)
            {
                coupontypeParam += ",1";
            }
            if (Form.Couponzkq.IsChecked)
            {
                coupontypeParam += ",2";
            }
            if (Form.Coupondhq.IsChecked)
            {
                coupontypeParam += ",3";
            }
            coupontypeParam = string.IsNullOrEmpty(coupontypeParam) ? "" : coupontypeParam.Substring(1, coupontypeParam.Length - 1);
            #endregion

            // isinvalid is 0 when neither box is ticked, 1 for Yes and 2 for NO. Yes is tested
            // first, so it wins when both are ticked.
            int isinvalid = 0;
            if (Form.Yes.IsChecked)
                isinvalid = 1;
            else if (Form.NO.IsChecked)
                isinvalid = 2;
            param["couponstate"] = couponstateParam;// 券状态
            // The name is trimmed and its commas become semicolons, so " a,b " is sent as "a;b".
            param["couponname"] = Form.CouponName.Text.Trim().Replace(',', ';');//优惠券名称
            param["couponcode"] = Form.CouponCode.Text.Trim();// 优惠券编号
            param["coupontype"] = coupontypeParam;//优惠券种类
            param["inicoupon"] = Form.iniconpon.IsChecked ? 1 : 0;// 首个优惠券
            param["isinvalid"] = isinvalid;// 是否失效
            // actiondata is public and holds this same parameter object once confirmation runs, on
            // both the OpenType 1 path and the MDI path.
            actiondata = param;
            param.CopyTo(action.PageParams);
            if (PageParams.GetValue<int>("OpenType", 0) == 1)
            {
                Form.DoOk();
            }
            else
            {
                action.ExecuteMDI();
                Form.Close();
            }
        }
    }
}
