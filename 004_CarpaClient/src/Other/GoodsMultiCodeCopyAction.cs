using System;
using CarpaClient.Report;
using CarpaClient;
using Carpa.Net;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using CarpaServer.Other.Proxy;
using Galbenia.Windows.Common;
using Carpa.Collections;

namespace CarpaClient.Other
{
    /// <summary>
    /// 商品多编码复制行为类
    /// </summary>
    public class GoodsMultiCodeCopyAction : Galbenia.Windows.Controls.PageAction<GoodsMultiCodeCopyForm, GoodsMultiCodeCopyServiceProxy>
    {
        /// <summary>
        /// 初始化
        /// </summary>
        public override void Initialize()
        {
            base.Initialize();
        }

        /// <summary>
        /// 确定按钮单击
        /// </summary>
        /// <param name="sender">当前发件者</param>
        /// <param name="e">发出事件类型</param>
        internal void OnButtomCilck(object sender, EventArgs e)
        {
            // The selected value is read as a string before the empty check below; a missing value
            // reads as an empty string, so the check catches both.
            string strPtypeID = Convert.ToString(Form.selectBtype.Value);
            string strOldID = PageParams.GetValue<string>("oldBtypeId").Trim();
            UIUtils.CheckError(strPtypeID == string.Empty || Form.selectBtype.Text == string.Empty, "请选择客户！");
            // Copying a partner's codes onto itself is refused here, before any service call is
            // made.
            UIUtils.CheckError(strOldID == strPtypeID, "复制单位和被复制单位相同，请重新选择单位！");
            CopyCode(strOldID, strPtypeID);
        }

        /// <summary>
        /// 商品多编码复制
        /// </summary>
        /// <param name="oldID">被复制单位ID</param>
        /// <param name="newID">复制单位ID</param>
        private void CopyCode(string oldID, string newID)
        {
            // The current partner id is sent as "btypeid" and the chosen target as "ptypeid"; the
            // service keys on these names, so they must not be swapped.
            IHashObject data = new HashObject();
            data["btypeid"] = oldID;
            data["ptypeid"] = newID;
            data["newcode"] = string.Empty;
            data["mode"] = "COPY";
            data["operatorid"] = UserInfo.UserID;
            Service.CodeCopyPtype(data, res =>
            {
                // Only a result of 0 counts as success; any other result leaves the form open with
                // no message.
                if(res == 0)
                {
                    string msg = "商品编号复制成功!";
                    GraspMessageBox.Show(msg, () =>
                    {
                        this.Form.Close();
                    });
                }
            });
        }

        /// <summary>
        /// 构建窗口初始化数据
        /// </summary>
        public GoodsMultiCodeCopyAction(GoodsMultiCodeCopyForm form) : base(form) { }

        /// <summary>
        /// 构建窗口初始化数据
        /// </summary>
        public GoodsMultiCodeCopyAction() { }

        /// <summary>
        /// 创建窗口初始化数据
        /// </summary>
        /// <returns>窗口初始化数据对象</returns>
        protected override GoodsMultiCodeCopyForm CreateForm()
        {
            return GamlReader.LoadForm<GoodsMultiCodeCopyForm>("Other/GoodsMultiCodeCopy.gaml");
        }
    }
    
}
