/*
 * Multi-select picker over a paged grid. doFilter reloads the pager with the filter text.
 * doConfirm joins the typeid of every selected row with commas and the fullname with semicolons
 * into ReturnData, then closes the form with OK so the caller can read ReturnData.
 */
using System.Collections;
using System.Collections.Generic;

using Carpa.Collections;
using Carpa.Net;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Common;
using Galbenia.Windows.Gaml;
using CarpaServer.Common.Proxy;
using System.Text;

namespace CarpaClient.Common
{
    public partial class StypeMultiLinearInfoAction : PageAction<StypeMultiLinearInfoForm, StypeMultiLinearInfoServiceProxy>
    {
        private IHashObject hua;
        public IHashObject ReturnData
        {
            get { return hua; }
            private set { hua = value; }
        }

        public override void Initialize()
        {
            base.Initialize();
        }

        public void doFilter(object sender, System.EventArgs e)
        {
            IHashObject hash = new HashObject();
            // A null filter value is sent as an empty string rather than null.
            hash["filter"] = (Form.filter.Value ?? "").ToString();
            Form.grid.Pager.Refresh(hash);
        }
        
        public void doConfirm(object sender, System.EventArgs e)
        {
             IList rows = Form.grid.SelectedItems;

             // The condition is true when the selection is null or empty, which is the case
             // reported to the user.
             UIUtils.CheckError(!(rows != null && rows.Count>0),"请选择基本信息！");

             StringBuilder sbTypeid = new StringBuilder();
             StringBuilder sbFullname = new StringBuilder();

             for (int i = 0; i < rows.Count; i++)
             {
                 // Each selected row is expected to be a HashObject carrying typeid and fullname.
                 IHashObject row = rows[i] as HashObject;
                 sbTypeid.AppendFormat("{0},", row["typeid"]);
                 sbFullname.AppendFormat("{0};", row["fullname"]);
             }

             // Drops the trailing separator: rows with typeids 3 and 7 build "3,7," and become
             // "3,7"; fullnames "A" and "B" become "A;B".
             string typeids = sbTypeid.ToString().Substring(0, sbTypeid.Length - 1);
             string fullnames = sbFullname.ToString().Substring(0, sbFullname.Length - 1);
             IHashObject hash = new HashObject();
             hash["typeid"] = typeids;
             hash["fullname"] = fullnames;
             // Stored before DoOk so anything reacting to the OK close already finds the result.
             ReturnData = hash;


             Form.DoOk();
        }

        #region "========【构造函数】========"

        public StypeMultiLinearInfoAction(StypeMultiLinearInfoForm form) : base(form) { }
        public StypeMultiLinearInfoAction() { }

        #endregion

        protected override StypeMultiLinearInfoForm CreateForm()
        {
            return GamlReader.LoadForm<StypeMultiLinearInfoForm>("Common/StypeMultiLinearInfo.gaml");
        }
    }
}
