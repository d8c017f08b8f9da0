/*
 * Runs the retail setup page on which setup values are assigned to one or more operators.
 * Initialize prepares the branch and unit selectors: a branch operator gets their own branch,
 * locked, and a different select-type code. OnSelectOperator opens an operator picker and loads
 * the chosen operators' setup from the service into the form. Change handlers set _IsModified.
 * Saving, closing and picking other operators all check that flag, so edits are saved or confirmed
 * away before they are lost.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Ink;

using Carpa;
using Carpa.Net;
using Carpa.Collections;
using Galbenia.Windows;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using CarpaClient;
using CarpaClient.Selector;
using CarpaServer.vch.Retail.Proxy;

namespace CarpaClient.vch.Retail
{
    public class RetailSetupAction : PageAction<RetailSetupForm, RetailSetupServiceProxy>
    {
        /// <summary>
        /// Set by OnChangedSetup and cleared after a successful save or after loading setup for
        /// newly picked operators. OnFormClosing and OnSelectOperator read it to warn before edits
        /// are discarded.
        /// </summary>
        bool _IsModified = false;
        public RetailSetupAction(RetailSetupForm form)
            : base(form)
        {
        }

        public RetailSetupAction()
        {
        }

        protected override RetailSetupForm CreateForm()
        {
            return GamlReader.LoadForm<RetailSetupForm>("vch/Retail/RetailSetup.gaml");
        }

        public override void Initialize()
        {
            base.Initialize();
            //分公司操作员
            if (AppUtils.IsJmOperator)
            {
                // Branch operators get their own branch written into both the data and the BCtype
                // control, and BCtype is then disabled so the branch cannot be changed.
                Form.DataController.SetValue("bctypeid", AppUtils.branchid);
                Form.DataController.SetValue("bcfullname",AppUtils.branchname);
                Form.BCtype.Value = AppUtils.branchid;
                Form.BCtype.Text = AppUtils.branchname;
                SelectorUtils.SetSelectorSelectType(Form.BCtype, "16");
                SelectorUtils.SetSelectorSelectType(Form.Btype, "32");
                Form.BCtype.IsEnabled = false;
            }
            else
            {
                SelectorUtils.SetSelectorSelectType(Form.BCtype, "3");
                SelectorUtils.SetSelectorSelectType(Form.Btype, "2");
            }


            // Any exception from reading the form data here is swallowed, so Initialize does not
            // fail at this point.
            IHashObject Params = new HashObject();
            try
            {
                Params = Form.SaveData();
            }
            catch
            { }
        }

        /// <summary>
        /// DataField is "roundtype" followed by the rounding type value. Types 0 and 99 disable
        /// RoundNum and every other value enables it.
        /// </summary>
        private void SetRoundNumIsEnabled(string DataField)
        {
            if (DataField == "roundtype0" || DataField == "roundtype99")
                Form.RoundNum.IsEnabled = false;
            else
                Form.RoundNum.IsEnabled = true;
           
        }
        /// <summary>
        /// Any setup edit marks the page dirty. For radio buttons whose DataField starts with
        /// "roundtype", RoundNum is also re-evaluated for the picked rounding type.
        /// </summary>
        internal void OnChangedSetup(object sender, EventArgs e)
        {
            _IsModified = true;
            //状态修改
            if (sender is RadioButton)
                if ((sender as RadioButton).DataField.Substring(0,"roundtype".Length) == "roundtype")
                    SetRoundNumIsEnabled((sender as RadioButton).DataField);
        }

        internal void OnSaveSetup(object sender, EventArgs e)
        {
            SaveSetup();
        }

        /// <summary>
        /// 保存配置
        /// </summary>
        private bool SaveSetup()
        {
            var Params = Form.SaveData();

            // The save is aborted with a prompt when the form data has no operatorid.
            if (UIUtils.CheckAlert(string.IsNullOrEmpty(Params.GetValue<string>("operatorid")), "请选择操作员后继续！")) return false;

            // Operator.Value holds the semicolon-joined id list built by the picker. When it is
            // longer than six characters, the user must confirm before the setup is sent.
            if (Form.Operator.Value.ToString().Length > 6)
            {
                if (!UIUtils.Confirm("确定配置对所选操作员生效吗")) return false;
            }

            var result = Service.SaveOperatorSetup(Params);
            // A returndata of 0 means success and clears the dirty flag. Any other value shows the
            // server's returnmessage and leaves the flag set.
            if (result.GetValue<int>("returndata") == 0)
            {
                UIUtils.CheckAlert(true, "保存成功！");
                _IsModified = false;
                return true;
            }
            else
            {
                UIUtils.CheckAlert(true, result.GetValue<string>("returnmessage"));
                return false;
            }
        }

        /// <summary>
        /// Closing with unsaved edits is cancelled if the user declines the prompt.
        /// </summary>
        internal void OnFormClosing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            if (_IsModified)
            {
                if (!UIUtils.Confirm("当前设置有改变，退出将丢失修改值，继续退出吗？"))
                {
                    e.Cancel = true;
                }
            }
        }

        /// <summary>
        /// Any failure while configuring the POS peripherals becomes an alert about missing dynamic
        /// library files.
        /// </summary>
        internal void OnPosSet(object sender, EventArgs e)
        {
            try
            {
                Form.PosPrint.Config();
            }
            catch
            {
                UIUtils.CheckAlert(true, "POS外设设置失败，请确定存在相关动态库文件！");
            } 
        }

        internal void OnSelectOperator(object sender, EventArgs e)
        {

                #region 按操作员选择
                string strSelectType = "E";	//员工与操作员选择
                string strEmployeeId = "1";	//选择常规操作员
                
                
                string strMessageId = "";		//操作员编码
               
                
                bool bAdvanceEdit = true;		//可否进一步修改
                bool bAutoMatch = true;		//自动匹配编码
                string strPermitNodeId = AppUtils.branchid;	//选择操作员的分公司范围
                // The picker only lists employees who have a loginuser row with ispos=0 and whose
                // employee record is not stopped.
                string strConditionStr = " and EtypeId in (select EtypeId from loginuser l INNER JOIN Employee e ON l.EtypeId = e.TypeId WHERE l.ispos=0 AND e.stop = 0)";	//查询条件
                bool bNoControl = true;		//非管理员状态下可查阅所有
                string strCounterId = AppUtils.UserID;	//专柜管理员编码（为空时为总公司管理员形式)
                strConditionStr = string.Format(strConditionStr,AppUtils.UserID);
                // The user must confirm before unsaved edits are replaced by another operator's
                // setup.
                if (_IsModified)
                {
                    if (!UIUtils.Confirm("当前配置已发生改变，确定继续么"))
                    {
                        return;
                    }
                    
                }
                string etypeText = "";          
                string etypeField = "";
                // For each picked operator, efullname and etypeid are appended, each followed by
                // ";". Picking operators 7 and 9 gives "7;9;". That id list fetches the setup,
                // which becomes the form's DataSource, and RoundNum is then set from its
                // roundtype.
                SelectorUtils.NoControlCallSelector((object sender1, EventArgs e1, IHashObject selecteddata) =>
                {
                    if (selecteddata != null && selecteddata.GetValue<int>("returndatacount") > 0)
                    {
                        foreach (IHashObject objData in selecteddata.GetValue<System.Collections.IList>("returndata"))
                        {
                            etypeText += objData.GetValue<string>("efullname")+";";
                            etypeField += objData.GetValue<string>("etypeid") + ";";
                        }                                               
                        IHashObject SetObj = new HashObject();                       
                        IHashObject obj = new HashObject();                                               
                        obj.Add("operatorid", etypeField);                       
                        SetObj = Service.GetOperatorSetup(obj);
                        
                        Form.DataSource = SetObj;
                        Form.Operator.Value = etypeField;
                        Form.Operator.Text = etypeText;

                        // Cleared after binding so that freshly loaded values do not count as user
                        // edits.
                        _IsModified = false;
                        SetRoundNumIsEnabled("roundtype" + SetObj.GetValue<string>("roundtype"));
                    }
                }, strSelectType,
                    strEmployeeId,
                    strMessageId,
                    bAdvanceEdit,
                    bAutoMatch,
                    strPermitNodeId,
                    strConditionStr,
                    bNoControl,
                    strCounterId);



                #endregion
                Form.SaveData();

        }
    }
}
