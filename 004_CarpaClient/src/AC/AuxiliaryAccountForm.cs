/*
 * Looks up the auxiliary-account form's controls by name and hands each event to the
 * AuxiliaryAccountAction held in Action, so the behaviour lives in those handlers. Editing count
 * or price runs Caltotal, editing total runs Calqty, and the add button runs DoConfirm.
 */
using System;
using Galbenia.Windows.Controls;
using System.Windows;

namespace CarpaClient.AC
{
    public class AuxiliaryAccountForm : Form
    {




        #region 自动生成
        internal HiddenField VerifyID;
        VPanel SelectorList;
        internal VPanel Numberlist;
        internal NumberEdit countname;
        internal NumberEdit pricname;
        internal NumberEdit totalname;
        Button btnAdd;
        #endregion


        #region 自动生成
        /// <summary>
        /// 初始化变量
        /// 使用时先删除下列自动生成样例标志
        /// 以后重新修改Action时要删除有关字段
        /// </summary>
        protected override void InitializeAction()
        {
            // Every lookup must run before the subscriptions below, because subscribing on a field
            // still null throws NullReferenceException.
            VerifyID = GetControl<HiddenField>("VerifyID");
            SelectorList = GetControl<VPanel>("SelectorList");
            Numberlist = GetControl<VPanel>("Numberlist");
            countname = GetControl<NumberEdit>("countname");
            pricname = GetControl<NumberEdit>("pricname");
            totalname = GetControl<NumberEdit>("totalname");
            btnAdd = GetControl<Button>("btnAdd");
            //下为自动生成
            AuxiliaryAccountAction act = (AuxiliaryAccountAction)Action;
            //注册事件
            Loaded += new EventHandler(act.dolaoded);
            // Count and price share one handler, so a change to either field takes the same
            // recalculation path.
            countname.Change += new EventHandler(act.Caltotal);
            pricname.Change += new EventHandler(act.Caltotal);
            // Total has its own handler, separate from the one used by count and price.
            totalname.Change += new EventHandler(act.Calqty);
            btnAdd.Click += new EventHandler(act.DoConfirm);

        }
        #endregion
    }
}
