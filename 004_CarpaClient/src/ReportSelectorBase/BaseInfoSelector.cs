/*
 * Configures the shared selector base with the stored procedure "Web_ReportSelector", its
 * fuzzy-search parameter columns and the multi and single popup pages. An Enter lookup sends
 * editInfo to the service's BaseInfo call, and a popup result is read from the RSMoreAction or
 * RSSingleAction, chosen by IsMore. AddParams fills "othertypeid" from another selector edit on
 * the same form, named by "pcategoryname". After data binding, a fixed set of type names gets the
 * user's StypeID as a default, and the edit is hidden when SysData.IfSType is false.
 */
using System;
using Carpa.Collections;
using Galbenia.Windows.Controls;
using CarpaClient.Common;

namespace CarpaClient.ReportSelectorBase
{
    /// <summary>
    /// 基础信息选择器
    /// </summary>
    public class BaseInfoSelector : ReportSelectorBase
    {
        /// <summary>
        /// 构造函数
        /// </summary>
        public BaseInfoSelector()
        {
            #region 选择器相关初始化

            //调用的存储过程名称
            ProceDureName = "Web_ReportSelector";
            //回车后需要调用的Procedure参数,适用存储过程分词模糊查询对应的列名
            ProceDureDataField = new[] {"typename", "isson", "isstop", "islimit", "filter", "isselectfather", 
                                        "selectortype", "typeid", "isnext=1", "flag", "othertypeid"};
            //获得页面名
            MoreSelectorPage = "~/ReportSelectorBase/RSMore.gaml";
            //获得页面名
            SingleSelectorPage = "~/ReportSelectorBase/RSSingle.gaml";
            #endregion
        }

        /// <summary>
        /// 获得EnterPress的数据
        /// </summary>
        /// <returns>EnterPress的数据</returns>
        protected override IHashObject GetEnterPressData()
        {
            // The base class rebuilds editInfo and runs AddParams just before this call, so
            // "othertypeid" holds its current value.
            return ReportService.BaseInfo(editInfo.ToIHashObject());
        }

        /// <summary>
        /// 用于子类选择器选择确认后的返回值
        /// </summary>
        /// <param name="form">弹出页面</param>
        /// <returns>返回的数据</returns>
        protected override IHashObject GetSelectorSelectedData(Galbenia.Windows.Controls.Form form)
        {
            // This follows the same IsMore test the base uses to pick the popup page, so the
            // action type must match that page: 1 means RSMore.gaml.
            if (editInfo.IsMore == 1)
            {
                RSMoreAction action = form.Action as RSMoreAction;
                return action.RowData;
            }
            else
            {
                RSSingleAction action = form.Action as RSSingleAction;
                return action.RowData;
            }
        }

        /// <summary>
        /// 设置选择器参数
        /// </summary>
        protected override void AddParams()
        {
            // The base AddParams is empty, but calling it keeps the override chain intact.
            base.AddParams();
            //设置有上下级关系的往来单位选择器的弹出界面筛选往来单位
            string pcategoryname = editInfo.DataParams.GetValue<string>("pcategoryname");
            // pcategoryname is the name of another control on this form, not a value.
            if (!string.IsNullOrEmpty(pcategoryname))
            {
                XWSelectorEdit edit= OwningEdit.Form.FindControl<XWSelectorEdit>(pcategoryname);
                // A missing control and a null or empty value both end in "".
                if (edit == null ||string.IsNullOrEmpty(((object)edit.Value??"").ToString()))
                {
                    editInfo.DataParams["othertypeid"] = "";
                }
                else
                {
                    editInfo.DataParams["othertypeid"] = ((object)edit.Value).ToString();
                }
            }
            else
            {
                // The key is written in every branch, so the service always receives
                // "othertypeid".
                editInfo.DataParams["othertypeid"] = "";
            }
        }

        /// <summary>
        /// 数据绑定后为指定类型的编辑框赋默认值
        /// </summary>
        protected override void DoAfterDataBind()
        {
            base.DoAfterDataBind();

            #region 指定类型的编辑框直接赋默认值

            // Type names outside these five fall into the empty branch and are left unchanged.
            if (OwningEdit.TypeName != "msavstype" && OwningEdit.TypeName != "ssavstype" && OwningEdit.TypeName != "msavstype1"
                            && OwningEdit.TypeName != "ssdvstype1" && OwningEdit.TypeName != "ssdvstype")
            {
            
            }
            else
            {
                // With IfSType on, the two "1" variants get no default and stay visible.
                if (SysData.IfSType && OwningEdit.TypeName == "msavstype1")
                {
                    return;
                }
                else if (SysData.IfSType && OwningEdit.TypeName == "ssdvstype1")
                {
                    return;
                }

                // The default is applied only when the edit is empty, so a bound value is kept.
                if (string.IsNullOrEmpty(((object)OwningEdit.Value ?? "").ToString()))
                {
                    // The data controller is written before the edit's Value, in the same order
                    // the base uses when a pick is applied.
                    OwningEdit.Form.DataController.SetValue(OwningEdit.DataField, UserInfo.StypeID);
                    if (!string.IsNullOrEmpty(OwningEdit.DisplayField))
                        OwningEdit.Form.DataController.SetValue(OwningEdit.DisplayField, UserInfo.SFullName);
                    OwningEdit.Value = UserInfo.StypeID;
                }

                // When IfSType is off, the edit still gets its default first and is then hidden.
                if (!SysData.IfSType)
                {
                    OwningEdit.IsVisible = false;
                }
                #endregion
            }
        }
    }
}
