using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;

using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;

using Carpa.Collections;

using CarpaServer.Vch.Proxy;

namespace CarpaClient.Vch
{
    /// <summary>
    /// 遍历修改配送单已提取的总折扣额和已提取的折扣额控制器
    /// </summary>
    public class EditAllDiscountValueAction : PageAction<EditAllDiscountValueForm, EditAllDiscountValueServiceProxy>
    {
        /// <summary>
        /// 返回编辑后的总额
        /// </summary>
        public IHashObject data;
        /// <summary>
        /// 初始化
        /// </summary>
        public override void Initialize()
        {
            base.Initialize();
                       
        }

        /// <summary>
        /// 确定
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void doOk(object sender, EventArgs e)
        {
            //获取数据
            data = Form.SaveData();
            Form.DoOk();
        }

        /// <summary>
        /// 取消
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void doCannel(object sender, EventArgs e)
        {
            // Cancel closes the form without raising Ok and without touching data.
            Form.Close();
        }

        /// <summary>
        /// 带参构造函数
        /// </summary>
        /// <param name="form">表单参数</param>
        public EditAllDiscountValueAction(EditAllDiscountValueForm form) : base(form) { }

        /// <summary>
        /// 构造函数
        /// </summary>
        public EditAllDiscountValueAction() { }

        #region 页面创建

        /// <summary>
        /// 创建控件，读取定制过的GAML文件生成控件对象
        /// </summary>
        /// <returns>返回窗口对象</returns>
        protected override EditAllDiscountValueForm CreateForm()
        {
            // The form layout comes from this GAML path, so the fields that SaveData returns are
            // defined there.
            return GamlReader.LoadForm<EditAllDiscountValueForm>("Vch/EditAllDiscountValue.gaml");
        }
        #endregion
    }
}
