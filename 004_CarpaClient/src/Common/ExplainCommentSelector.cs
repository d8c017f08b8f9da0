/*
 * Looks up the typed text through the report-type service proxy when Enter is pressed, and on a
 * match writes the returned full name and id back into the edit and the form's data. The edit's
 * type name is mapped through ExactMatch to a service type code, and "99999999" is used when the
 * name has no mapping. No extra data is cached for this selector.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;

using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using Carpa.Collections;
using Carpa.Net;

using CarpaClient;
using CarpaClient.Common;
using CarpaServer.Common.Proxy;
namespace CarpaClient.Common
{
    /// <summary>
    /// 备注
    /// </summary>
    [WebServiceProxyType(typeof(ReportTypeSeletorServiceProxy))]
    public class ExplainCommentSelector : ReportSelector
    {
        #region 字段和构造函数
        /// <summary>
        /// A single proxy per selector instance, reused for every Enter lookup.
        /// </summary>
        CarpaServer.Common.Proxy.ReportTypeSeletorServiceProxy Service = new CarpaServer.Common.Proxy.ReportTypeSeletorServiceProxy();
        /// <summary>
        /// 备注
        /// </summary>
        public ExplainCommentSelector()
            : base()
        {
            // Turns on the base class's DefaultCacheSelectorPage option for every instance.
            this.DefaultCacheSelectorPage = true;
        }
        #endregion

        /// <summary>
        /// 回车选择数据
        /// </summary>
        /// <param name="e"></param>
        protected override void DoEnterPress(EnterPressEventArgs e)
        {
            base.DoEnterPress(e);
            XWSelectorEdit edit = OwningEdit;
            // The lower-cased type name is passed through ExactMatch.substringMethod, and that
            // result is the key looked up in the mapping.
            string tempType = ExactMatch.substringMethod(OwningEdit.TypeName.ToString().ToLower());
            string type = ExactMatch.initialDic().ContainsKey(tempType) ? ExactMatch.dic[tempType].ToString() : "99999999";
            // Empty text skips the service call, so data stays null and the edit keeps whatever
            // the base handler left.
            var data = string.IsNullOrEmpty(edit.Text) ? null : Service.QueryBaseInfo(type, edit.Text) ;
            if (data != null)
            {
                // The display field in the form's data controller is set alongside the edit's
                // Value and Text so both agree; setting e.Cancel marks Enter as handled here.
                Form.DataController.SetValue(OwningEdit.DisplayField, data["fullname"].ToString());
                edit.Value = data["typeid"].ToString();
                edit.Text = data["fullname"].ToString();
                e.Cancel = true;
            }
        }

        /// <summary>
        /// 获取需要缓存的额外数据
        /// </summary>
        /// <returns></returns>
        public override IHashObject RequireData()
        {
            // Null tells the base selector there is no extra data to cache.
            return null;
        }
    }
}
