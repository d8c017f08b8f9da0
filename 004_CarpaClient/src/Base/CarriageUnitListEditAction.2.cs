/*
 * Edits one sccarriageunit and saves it, together with the entities behind the form's navigator
 * tabs, in a single server call. doFormLoaded takes the entity from ArgumentState and attaches it
 * to the context. doSave attaches each tab's DataContext, builds a per-tab code array and calls
 * UpdateBankAccount; UpdateBankAccountCallback reports the result, notifies the owner and closes
 * the form. doFormLoaded must run before doSave, since sc is set only there.
 */
using System;
using System.Linq;
using System.Windows.Controls;
using Carpa.Silverlight;
using Carpa.Silverlight.Framework;
using Galbenia.Windows.Controls;
using Carpa.Orm;
using CarpaClient.CarpaServer;
using System.Windows;
using Galbenia.Windows.Controls.XiWa;
using Galbenia.Windows.Controls.Extensions;

namespace CarpaClient.Base
{
    public class CarriageUnitListEditAction : baseActionBase
    {
        /// <summary>
        /// Set only from ArgumentState in doFormLoaded and handed back through ArgumentState after
        /// an error-free save.
        /// </summary>
        private sccarriageunit sc;
        /// <summary>
        /// Rebuilt on each doSave with one code per visited tab and passed only to the server call.
        /// </summary>
        private int[] selectedCompanyBankAccountList;
        #region J2B custom functions
        public void doFormLoaded(System.Object sender, EventArgs e)
        {
            if (this.ArgumentState != null)
            {
                sc = (sccarriageunit)this.ArgumentState;
            }

            // Attached even when ArgumentState is null, in which case sc keeps whatever it held
            // before, which is null on first load.
            this.Context.AttachEntityObject(sc, "sccarriageunit", EntityState.Attached);
        }

        public void doSave(System.Object sender, EventArgs e)
        {
            try
            {
                // A newly inserted unit attaches the tab data with a null state and an existing
                // one with Attached. Both loops stop at Count-2, so the last navigator item is
                // never attached. Any exception here, including one from a null sc, shows the
                // no-data message and returns before the server call.
                if (sc.EntityState == EntityState.InsertModified)
                {
                    for (int i = 0; i < this.NavigatorBarEx.Items.Count-1; i++)
                    {
                        if (!(this.Context.Contains((this.NavigatorBarEx.Items[i]).DataContext)))
                        {
                            this.Context.AttachEntityObject((this.NavigatorBarEx.Items[i]).DataContext, ((this.NavigatorBarEx.Items[i]).DataContext).GetType().Name, null);
                        }

                    }

                }
                else
                {
                    for (int i = 0; i < this.NavigatorBarEx.Items.Count-1; i++)
                    {
                        if (!(this.Context.Contains((this.NavigatorBarEx.Items[i]).DataContext)))
                        {
                            this.Context.AttachEntityObject((this.NavigatorBarEx.Items[i]).DataContext, ((this.NavigatorBarEx.Items[i]).DataContext).GetType().Name, EntityState.Attached);
                        }

                    }

                }
            }
            catch
            {
                this.Status = "没有需要保存的数据";
                return;
            }



            // The tab named infoName gets 2 and every other tab gets 3. For example, with items
            // [infoName, tabB, tabC] the array has two entries, {2, 3}, and tabC gets no code.
            selectedCompanyBankAccountList = new int[this.NavigatorBarEx.Items.Count-1];
            for (int i = 0; i < this.NavigatorBarEx.Items.Count-1; i++)
            {
                TabPage tp = (TabPage)this.NavigatorBarEx.Items[i];
                if (tp.Name.ToString().Equals("infoName"))
                {

                    selectedCompanyBankAccountList[i] = 2;
                }
                else
                {

                    selectedCompanyBankAccountList[i] = 3;
                }

            }
            CallServer(server => server.UpdateBankAccount(sc, selectedCompanyBankAccountList, UpdateBankAccountCallback));


        }

        void UpdateBankAccountCallback(InvokeArgs<object> args)
        {
            // The owner is notified on every error-free reply before the result is examined.
            // Results "1" and "2" show specific messages and anything else shows success, and all
            // three close the form. An error keeps the form open and appends the error text to the
            // status.
            if (args.Error == null)
            {
                this.ArgumentState = sc;

                if (OwnerActionExecutedEventHandler != null)
                {
                    OwnerActionExecutedEventHandler(this, null);
                }

                if (args.Result.ToString().Equals("1"))
                {
                    Status = "支付方式编码已存在，请重新规划！";
                    this.btnCloseAction();
                }
                else if (args.Result.ToString().Equals("2"))
                {
                    Status = "仓库不存在，请重新录入！";
                    this.btnCloseAction();
                }
                else
                {
                    this.Status = "操作成功";
                    this.btnCloseAction();
                }
            }
            else
            {
                this.Status = "保存失败" + args.Error.Message;
            }

        }

        private void btnCloseAction()
        {
            this.Close();
        }
        #endregion
    }
}
