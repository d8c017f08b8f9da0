/*
 * Page action for the member birthday grid. dook collects the visible columns and opens a modal
 * filter. When the filter confirms with Ok, it turns the chosen conditions into a where clause and
 * reloads the grid asynchronously through the service. getvalue maps a caption back to its data
 * field, and EscapeSqlValue doubles the quotes in typed values. doSendMessage sends a message to
 * the selected rows, using the btel and bname fields.
 */
using System;
using Galbenia.Windows.Controls;
using CarpaServer.PersonalHomePage.Proxy;
using Carpa.Net;
using Carpa.Collections;
using CarpaClient.Plug;
using CarpaClient.Controls;

namespace CarpaClient.PersonalHomePage
{
    public class MemberBirthdayRemindAction : PageAction<MemberBirthdayRemindForm, MemberBirthdayRemindServiceProxy>
    {
        public MemberBirthdayRemindAction(MemberBirthdayRemindForm form)
            : base(form)
        {
        }

        public MemberBirthdayRemindAction()
        {
        }

        protected override MemberBirthdayRemindForm CreateForm()
        {
            return Galbenia.Windows.Gaml.GamlReader.LoadForm<MemberBirthdayRemindForm>("PersonalHomePage/MemberBirthdayRemind.gaml");
        }

        public override void Initialize()
        {
            base.Initialize();
            System.Windows.Size applicationHostSize = Galbenia.Windows.Common.UIUtils.ApplicationHostSize;
            base.Form.vipbrithgrid.Width = applicationHostSize.Width - 260;
        }





        #region 查找
        internal void dook(object sender, EventArgs e)
        {


            // Builds matching lists of captions and data fields for the visible columns, leaving
            // out XWBaseInfoColumn columns. For example, visible captions A and B give " ,A,B"
            // after the trim and prefix below.
            DataGridColumnCollection columns = base.Form.vipbrithgrid.Columns;
            string str = "";
            string str1 = "";

            for (int i = 0; i < columns.Count; i++)
            {
                if (columns[i].IsVisible.ToString().Equals("True") && !(columns[i].GetType()).ToString().Equals("Carpa.Windows.Controls.XWBaseInfoColumn"))
                {
                    str = str + ",";
                    str = str + columns[i].Caption;
                    str1 = str1 + ",";
                    str1 = str1 + columns[i].DataField;
                }
            }
            str = " ," + str.Trim(new char[] { ',' });
            str1 = " ," + str1.Trim(new char[] { ',' });

            FilterControlPageAction action = ObjectFactory.Create<FilterControlPageAction>(typeof(FilterControlPageAction));
            action.PageParams["namelist"] = str;
            action.PageParams["datafiledlist"] = str1;

            action.ExecuteModal();
            // The Ok handler is attached after ExecuteModal returns, so it only runs for
            // confirmations that come later on the same form.
            action.Form.Ok += (s1, e1) =>
            {
                string wherestring = "";
                System.Collections.IList list = action.hash;
                // Each filter row adds " and field op 'value'". "相似" becomes LIKE '%value%', "等于"
                // becomes "=", and any other operator text is used as it stands.
                for (int i = 0; i < list.Count; i++)
                {
                    Carpa.Collections.HashObject hash = (Carpa.Collections.HashObject)list[i];
                    if (hash["serachlist"].Equals("相似"))
                    {
                        wherestring = wherestring + " and " + getvalue(hash["namelist"].ToString()) + " LIKE '%" + EscapeSqlValue(hash["comment"]) + "%'";
                    }
                    else
                    {
                        if (hash["serachlist"].ToString().Equals("等于"))
                            hash["serachlist"] = "=";
                        wherestring = wherestring + " and " + getvalue(hash["namelist"].ToString()) + hash["serachlist"] + "'" + EscapeSqlValue(hash["comment"]) + "'";
                    }

                }
                Carpa.Collections.IHashObject parms = new HashObject();
                parms["wherestring"] = wherestring;

                base.Service.GetVipBrithdayDataSource(parms, result =>
                {
                    base.Form.vipbrithgrid.PagerDataSource = result;
                });
            };
        }

        /// <summary>
        /// Doubles single quotes so that a typed value stays inside its quoted literal: O'Neil
        /// becomes O''Neil.
        /// </summary>
        private static string EscapeSqlValue(object value)
        {
            return Convert.ToString(value).Replace("'", "''");
        }

        /// <summary>
        /// Searches from column index 1, so column 0 is never matched. Returns an empty string when
        /// no caption equals the name.
        /// </summary>
        private string getvalue(string name)
        {
            string str = "";

            for (int i = 0; i < base.Form.vipbrithgrid.Columns.Count - 1; i++)
            {

                if ((base.Form.vipbrithgrid.Columns[i + 1].Caption).ToString().Equals(name))
                {
                    str = base.Form.vipbrithgrid.Columns[i + 1].DataField;
                    break;
                }
            }
            return str;
        }
        #endregion


        #region 发短信
        internal void doSendMessage(object sender, EventArgs e)
        {
            AppUtils.sendMultiMessage(base.Form.vipbrithgrid.SequenceSelectedItems, "btel", "bname");
        }
        #endregion
    }
}
