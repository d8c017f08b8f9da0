/*
 * Looks up the item filter form's code, name and id text boxes and one generated button by name,
 * and wires that button to BaseFilterPtypeItemAction.doConfirm.
 */
using System;
using System.Windows;
using Carpa.Silverlight;
using Galbenia.Windows.Controls;
using CarpaClient.Utils;
using Carpa.Silverlight.Framework;

namespace CarpaClient.Common
{
    public class BaseFilterPtypeItemForm : Form
    {
        TextEdit userCode;
        TextEdit fullName;
        TextEdit itmeid;
        /// <summary>
        /// 初始化变量
        /// 使用时先删除下列自动生成样例标志
        /// 以后重新修改Action时要删除有关字段
        /// </summary>
        protected override void InitializeAction()
        {
            userCode = GetControl<TextEdit>("userCode");
            fullName = GetControl<TextEdit>("fullName");
            itmeid = GetControl<TextEdit>("itmeid");
            // The button is kept only in a local, so its click handler is the one link from it to
            // the action.
            Button Button1 = GetControl<Button>("__button1");
            //下为自动生成
            BaseFilterPtypeItemAction act = (BaseFilterPtypeItemAction)Action;
            //注册事件
            Button1.Click += new EventHandler(act.doConfirm);
        }
    }
}
