/*
 * Handles a change-reason detail grid that returns the chosen atype to its caller. doAtypeChange
 * closes the form with the new atype in ArgumentState when it differs from At. doOk clears
 * ArgumentState, notifies the owner and closes, while doClosing cancels each Closing event it
 * handles.
 */
using System;
using System.Windows.Controls;
using Carpa.Silverlight;
using Carpa.Silverlight.Framework;
using Galbenia.Windows.Controls;
using System.ComponentModel;
using Galbenia.Windows.Controls.XiWa;
using Carpa.Orm;
using Galbenia.Windows.Controls.Extensions;
using CarpaClient.CarpaServer.Finance.Ap;
using Galbenia.Windows.Controls.Primitives;
using System.Windows;

namespace CarpaClient.Base
{
    public class ReasonsForChangeDetailsListAction : CarpaClient.Base.ReasonsForChangeDetailsListActionBase
    {
        #region J2B custom functions

        public void doClosing(System.Object sender, System.ComponentModel.CancelEventArgs e)
        {
            // Cancel is set on every Closing event, with no condition.
            e.Cancel = true;
        }

        //失去焦点事件
        public void doAtypeChange(System.Object sender, Galbenia.Windows.Controls.ColumnChangeEventArgs e)
        {
            // Several selector columns share this handler, so it first drops any change outside
            // the atype column; a null atype then does nothing.
            if (e.Column.DataMember.Equals("atype"))
            {
                if (((hrpaymentapplychangeitemgrid)e.Column.DataRow.DataSource).atype != null)
                {
                    // For columns whose filter action is not As_PayableList, At is read with an
                    // as-cast to string. If At is not a string, the cast gives null and any
                    // non-null atype counts as different.
                    if (!((XWSelectorColumn)e.Column).FilterAction.Name.Equals("As_PayableList"))
                    {
                        if (!((hrpaymentapplychangeitemgrid)e.Column.DataRow.DataSource).atype.Equals(this.At as string))
                        {
                            this.ArgumentState = ((hrpaymentapplychangeitemgrid)e.Column.DataRow.DataSource).atype;
                            this.Close();
                            return;
                        }
                    }
                    else
                    {
                        // For As_PayableList, At must be a string array: null does nothing, an
                        // empty array always closes, and otherwise only element 0 is compared. For
                        // example, At {"A","B"} with a new atype "B" closes the form and returns
                        // "B".
                        if (this.At != null)
                        {
                            if (((string[])this.At).Length > 0)
                            {
                                if (!((hrpaymentapplychangeitemgrid)e.Column.DataRow.DataSource).atype.Equals(((string[])this.At)[0]))
                                {
                                    this.ArgumentState = ((hrpaymentapplychangeitemgrid)e.Column.DataRow.DataSource).atype;
                                    this.Close();
                                    return;
                                }
                            }
                            else
                            {
                                this.ArgumentState = ((hrpaymentapplychangeitemgrid)e.Column.DataRow.DataSource).atype;
                                this.Close();
                                return;
                            }
                        }
                    }
                }
            }
        }
        /// <summary>
        /// 过滤
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void doFilter(object sender, EventArgs e)
        {
            base.AfterFilterChange(sender, e); 
        }
        /// <summary>
        /// 放弃选择
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void doOk(object sender, EventArgs e)
        {
            // Clearing ArgumentState separates this exit from the atype path, which leaves the new
            // atype there for the caller.
            this.ArgumentState = null;

             if (this.OwnerActionExecutedEventHandler != null)
            {
                this.OwnerActionExecutedEventHandler(null, null);
            }

            this.Close();
        }
        #endregion
    }
}
