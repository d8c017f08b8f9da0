/*
 * Runs the paged list of coupon names and its toolbar commands. Initialize shows each button only
 * when the matching Limit flag is set, and each command checks its flag again before acting. Add,
 * copy-add and modify open CouponInfoEditAction modally, describing the mode and the selected row
 * in PageParams, and refresh the pager once that page closes. Delete, void and unvoid join the ids
 * of the checked rows with commas, ask the user to confirm, call the service and refresh after the
 * success message. The input command opens a filter page and applies its answers to a copy of the
 * pager's current query.
 */
using System;
using System.ComponentModel;
using System.Windows.Controls;
using Carpa.Silverlight;
using Carpa.Collections;
using CarpaServer.Coupon.Proxy;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using System.Windows;
using Galbenia.Windows.Common;
using Carpa.Silverlight.Framework;
using CarpaServer.Proxy;
using Carpa.Net;
using CarpaClient.Utils;

namespace CarpaClient.Coupon
{
    /// <summary>
    /// 优惠券名称管理
    /// </summary>
    public class CouponInfoListAction : ReportBasePager<CouponInfoListForm, CouponInfoListServiceProxy>
    {
        public override void Initialize()
        {
            base.Initialize();
            // These flags only set visibility; the handlers below repeat the permission check, so
            // a hidden command still fails if invoked.
            Form.btnNew.IsVisible = Limit.LIMIT_COUPON_TYPEINFO_ADD;//新增按钮
            Form.btnCopyNew.IsVisible = Limit.LIMIT_COUPON_TYPEINFO_ADD;//复制新增按钮
            Form.btnModify.IsVisible = Limit.LIMIT_COUPON_TYPEINFO_MODIFY;//修改按钮
            Form.btnDel.IsVisible = Limit.LIMIT_COUPON_TYPEINFO_DEL;//删除按钮
            Form.btnExclude.IsVisible = Limit.LIMIT_COUPON_TYPEINFO_STOP;//作废按钮
            Form.btnConvertExclude.IsVisible = Limit.LIMIT_COUPON_UNSTOP;//反作废按钮
        }

        public override bool ExportLimit()
        {
            return Limit.LIMIT_COUPON_EXPORT;
        }

        public override bool PrintLimit()
        {
            return Limit.LIMIT_COUPON_PRINT;    //打印权限
        }

        /// <summary>
        /// 输入按钮
        /// </summary>
        internal void doInput(object sender, EventArgs e)
        {
            // The filter page is created through the object factory; notre=1 tells it which fields
            // to load.
            PageAction action = CarpaClient.Plug.ObjectFactory.Create<PageAction>(typeof(CouponInfoInputAction), new object[0]);
            action.PageParams["notre"] = 1;    //特定页面加载字段，调用viewone时，需传入该参数
            action.ExecuteModal();
            // The Ok handler is attached after ExecuteModal and runs when the filter page is
            // confirmed; it turns each checkbox into 1 or 0 and maps the radio choice to isdelete:
            // rad1 gives "", rad2 "1", rad3 "0"; with none set, isdelete stays as SaveData
            // returned it.
            action.Form.Ok += delegate(object sender1, CancelEventArgs e1)
            {
                IHashObject ho = action.Form.SaveData(false, true);
                ho["coupondjq"] = Convert.ToBoolean(ho["coupondjq"])==true?1:0;
                ho["couponzkq"] = Convert.ToBoolean(ho["couponzkq"]) == true ? 1 : 0;
                ho["coupondhq"] = Convert.ToBoolean(ho["coupondhq"]) == true ? 1 : 0;
                ho["gdqx"] = Convert.ToBoolean(ho["gdqx"]) == true ? 1 : 0;
                ho["gdsj"] = Convert.ToBoolean(ho["gdsj"]) == true ? 1 : 0;
                ho["bsx"] = Convert.ToBoolean(ho["bsx"]) == true ? 1 : 0;
                if (Convert.ToBoolean(ho["rad1"]))  //全部
                    ho["isdelete"] = "";
                else if (Convert.ToBoolean(ho["rad2"])) //启用
                    ho["isdelete"] = "1";
                else if (Convert.ToBoolean(ho["rad3"])) //作废
                    ho["isdelete"] = "0";

                // The current query params are cloned and the filter values copied onto the clone,
                // so paging settings and other existing params carry into the refreshed query.
                IHashObject query = Form.grid.Pager.QueryParams.Clone();
                ho.CopyTo(query);
                Form.grid.Pager.Refresh(query);
            };
        }

        /// <summary>
        /// 复制新增
        /// </summary>
        internal void doCopyNew(object sender, EventArgs e)
        {
            UIUtils.CheckError(!Limit.LIMIT_COUPON_TYPEINFO_ADD, "您没有添加优惠券名称的权限！");
            IHashObject data = Form.grid.SelectedRowData;   //先取数据
            // With no selected row, copy-add does nothing.
            if (data == null) return;

            PageAction action = ObjFty.New<CouponInfoEditAction>();
            action.PageParams["ntype"] = "copynew";
            // All fields of the selected row go into PageParams after ntype is set, and usercode
            // is then written again from the row.
            data.CopyTo(action.PageParams);
            action.PageParams["usercode"] = data == null ? "" : data.GetValue<string>("usercode");
            action.ExecuteModal();
            action.Form.Closed += delegate(object sender1, EventArgs e1)
            {  //点击关闭后调用查询方法
                Form.grid.Pager.Refresh();
            };
        }

        /// <summary>
        /// 新增
        /// </summary>
        internal void doNew(object sender, EventArgs e)
        {
            UIUtils.CheckError(!Limit.LIMIT_COUPON_TYPEINFO_ADD, "您没有添加优惠券名称的权限！");
            IHashObject data = Form.grid.SelectedRowData;   //先取数据
            PageAction action = ObjFty.New<CouponInfoEditAction>();
            action.PageParams["ntype"] = "new";
            // A plain add takes only usercode from the selected row, or "" when none is selected,
            // and starts with an empty fullname.
            action.PageParams["usercode"] = data == null ? "" : data.GetValue<string>("usercode");
            action.PageParams["fullname"] = "";
            action.ExecuteModal();
            action.Form.Closed += delegate(object sender1, EventArgs e1)
            {  //点击关闭后调用查询方法
                Form.grid.Pager.Refresh();
            };
        }

        /// <summary>
        /// 修改
        /// </summary>
        internal void doModify(object sender, EventArgs e)
        {
            UIUtils.CheckError(!Limit.LIMIT_COUPON_TYPEINFO_MODIFY, "您没有修改优惠券名称的权限！");    //权限
            // The sender decides how a used coupon is handled: from a Button, modify is refused
            // with an error; from any other sender, the edit page still opens with isreadonly "1".
            Galbenia.Windows.Controls.Button btn = sender as Galbenia.Windows.Controls.Button;
            IHashObject data = Form.grid.SelectedRowData;   //要修改的数据行                
            if (data == null) return;

            PageAction action = ObjFty.New<CouponInfoEditAction>();   
            string couponid = data.GetValue<string>("couponid", string.Empty);
            if (!string.IsNullOrEmpty(couponid))
            {
                // The service reports a count in num; any non-zero value is treated as used. A row
                // with an empty couponid skips this check and opens for editing.
                IHashObject responseValue = Service.CheckCouponBeUsed(couponid);
                if (btn != null)
                {
                    UIUtils.CheckError(responseValue.GetValue<int>("num", 0) != 0, "该优惠券已被使用，不允许修改！");
                }
                else
                {
                    if (responseValue.GetValue<int>("num", 0) != 0)
                    {
                        action.PageParams["isreadonly"] = "1";
                    }
                }
            }

            action.PageParams["ntype"] = "modify";
            data.CopyTo(action.PageParams);
            action.ExecuteModal();
            action.Form.Closed += delegate(object sender1, EventArgs e1)
            {  //点击关闭后调用查询方法
                Form.grid.Pager.Refresh();
            };            
        }

        /// <summary>
        /// 删除
        /// </summary>
        internal void doDel(object sender, EventArgs e)
        {
            UIUtils.CheckError(!Limit.LIMIT_COUPON_TYPEINFO_DEL, "您没有删除优惠券名称的权限！");    //权限
            System.Collections.IList selectedData = this.Form.grid.SelectedItems;   //选中的数据集
            UIUtils.CheckError(selectedData.Count <= 0, "【系统提示】\n\n请先勾选需要处理的数据！");
            IHashObject data = new HashObject();  //传到后台的数据
            string sCouponID = string.Empty;    //选中的数据的主键ID
            for (int i = 0; i < selectedData.Count; i++)
            {
                IHashObject ho = (IHashObject)selectedData[i];
                // Ids are joined with commas in selection order; selecting ids 5, 8 and 9 gives
                // "5,8,9".
                sCouponID = string.IsNullOrEmpty(sCouponID) ? ho["couponid"].ToString() : sCouponID + "," + ho["couponid"].ToString();
            }
            // All ids are checked in a single call; the delete is stopped only when num is
            // non-zero and msg is non-empty, and msg is shown inside the error text.
            IHashObject responseValue = Service.CheckCouponBeUsed(sCouponID);
            if (responseValue.GetValue<int>("num", 0) != 0)
            {
                string msg = responseValue.GetValue<string>("msg", string.Empty);
                UIUtils.CheckError(!string.IsNullOrEmpty(msg), string.Format("你选择的优惠券【{0}】已被使用，不允许删除，请重新选择！", msg));
            }
            data["couponid"] = sCouponID;
            // Nothing changes on the server until the user confirms; the pager refreshes from the
            // success message's callback.
            MessageBoxConfirm.ConfirmOk("【系统提示】\n\n您确定要删除选中的优惠券信息？", delegate
            {
                Service.ShowWaiting(Form, "正在删除数据，请稍候...");
                Service.delCouponInfo(data, delegate
                {
                    Galbenia.Windows.Common.MessageBox.Show("【系统提示】\n\n删除优惠券成功！", delegate
                    {
                        Form.grid.Pager.Refresh();//删除成功做页面刷新
                    });
                });
            });
        }

        /// <summary>
        /// 作废
        /// </summary>
        internal void doExclude(object sender, EventArgs e)
        {
            UIUtils.CheckError(!Limit.LIMIT_COUPON_TYPEINFO_STOP, "您没有作废优惠券名称的权限！");    //权限
            System.Collections.IList selectedData = this.Form.grid.SelectedItems;   //选中的数据集
            UIUtils.CheckError(selectedData.Count <= 0, "【系统提示】\n\n请先勾选需要处理的数据！");
            IHashObject data = new HashObject();  //传到后台的数据
            string sCouponID = string.Empty;    //选中的数据的主键ID
            for (int i = 0; i < selectedData.Count; i++)
            {
                IHashObject ho = (IHashObject)selectedData[i];
                // Only rows whose isdelete is "0" are collected; for rows with isdelete "0" and
                // "1", only the first id is sent, and if none qualify the check below stops the
                // command.
                if (ho["isdelete"].ToString() == "0") //为启用的优惠券才能作废
                    sCouponID = string.IsNullOrEmpty(sCouponID) ? ho["couponid"].ToString() : sCouponID + "," + ho["couponid"].ToString();
            }
            UIUtils.CheckError(string.IsNullOrEmpty(sCouponID), "【系统提示】\n\n请勾选【是否作废】为否的数据进行作废！");
            data["couponid"] = sCouponID;
            MessageBoxConfirm.ConfirmOk("【系统提示】\n\n您确定要作废选中的优惠券信息？", delegate
            {
                Service.ShowWaiting(Form, "正在作废数据，请稍候...");
                Service.zfCouponInfo(data, delegate
                {
                    Galbenia.Windows.Common.MessageBox.Show("【系统提示】\n\n作废优惠券成功！", delegate
                    {
                        Form.grid.Pager.Refresh();//作废成功做页面刷新
                    });
                });
            });
        }

        /// <summary>
        /// 反作废
        /// </summary>
        internal void doConvertExclude(object sender, EventArgs e)
        {
            UIUtils.CheckError(!Limit.LIMIT_COUPON_UNSTOP, "您没有反作废优惠券名称的权限！");    //权限
            System.Collections.IList selectedData = this.Form.grid.SelectedItems;   //选中的数据集
            UIUtils.CheckError(selectedData.Count <= 0, "【系统提示】\n\n请先勾选需要处理的数据！");
            IHashObject data = new HashObject();  //传到后台的数据
            string sCouponID = string.Empty;    //选中的数据的主键ID
            for (int i = 0; i < selectedData.Count; i++)
            {
                IHashObject ho = (IHashObject)selectedData[i];
                // The reverse filter: only rows whose isdelete is "1" are collected, and others
                // are skipped without notice.
                if (ho["isdelete"].ToString() == "1")   //为已作废的优惠券才能反作废
                    sCouponID = string.IsNullOrEmpty(sCouponID) ? ho["couponid"].ToString() : sCouponID + "," + ho["couponid"].ToString();
            }
            UIUtils.CheckError(string.IsNullOrEmpty(sCouponID), "【系统提示】\n\n请勾选【是否作废】为是的数据进行反作废！");
            data["couponid"] = sCouponID;
            MessageBoxConfirm.ConfirmOk("【系统提示】\n\n您确定要反作废选中的优惠券信息？", delegate
            {
                Service.ShowWaiting(Form, "正在反作废数据，请稍候...");
                Service.fzfCouponInfo(data, delegate
                {
                    Galbenia.Windows.Common.MessageBox.Show("【系统提示】\n\n反作废优惠券成功！", delegate
                    {
                        Form.grid.Pager.Refresh();//反作废成功做页面刷新
                    });
                });
            });
        }

        /// <summary>
        /// 编辑结束事件
        /// </summary>
        internal void doChange(object sender, ColumnChangeEventArgs e)
        {

        }

        /// <summary>
        /// 页面加载完事件
        /// </summary>
        internal void doFormLoaded(object sender, System.EventArgs e)
        {

        }

        public CouponInfoListAction(CouponInfoListForm form) : base(form) { }

        public CouponInfoListAction() { }

        protected override CouponInfoListForm CreateForm()
        {
            // Builds the list form from its gaml layout.
            return GamlReader.LoadForm<CouponInfoListForm>("Coupon/CouponInfoList.gaml");
        }
    }
}
