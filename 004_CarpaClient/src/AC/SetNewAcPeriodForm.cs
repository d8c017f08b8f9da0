/*
 * Looks up the accounting-period form's hidden flags, year and month spinners, checkbox, three
 * radio buttons and grid by name. Unlike most forms here, this method subscribes no events.
 */
using System;
using Galbenia.Windows.Controls;
using System.Windows;


namespace CarpaClient.AC
{
    /// <summary>
    /// 会计期间
    /// </summary>
    public class SetNewAcPeriodForm : Form
    {
        /// <summary>
        /// 默认构造
        /// </summary>
        public SetNewAcPeriodForm() { }


        #region 自动生成
        HiddenField isnature;
        HiddenField isdynamic;
        SpinEdit fyear;
        SpinEdit fmonth;
        internal CheckBox isnaturecheckbox;
        internal RadioButton SE;
        /// <summary>
        /// The checkbox and the three radio buttons are internal, so other types in the assembly
        /// can read them; the other fields are visible only inside this form.
        /// </summary>
        internal RadioButton SS;
        internal RadioButton ZD;
        XWGrid grid;
        #endregion


        #region 自动生成
        /// <summary>
        /// 初始化变量
        /// 使用时先删除下列自动生成样例标志
        /// 以后重新修改Action时要删除有关字段
        /// </summary>
        protected override void InitializeAction()
        {
            isnature = GetControl<HiddenField>("isnature");
            isdynamic = GetControl<HiddenField>("isdynamic");
            fyear = GetControl<SpinEdit>("fyear");
            fmonth = GetControl<SpinEdit>("fmonth");
            isnaturecheckbox = GetControl<CheckBox>("isnaturecheckbox");
            SE = GetControl<RadioButton>("SE");
            SS = GetControl<RadioButton>("SS");
            ZD = GetControl<RadioButton>("ZD");
            grid = GetControl<XWGrid>("grid");
            //下为自动生成
            SetNewAcPeriodAction act = (SetNewAcPeriodAction)Action;
        }
        #endregion
    }
}
