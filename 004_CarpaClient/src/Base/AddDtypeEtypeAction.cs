/*
 * Collects a dtypeid and an etypeid from a dialog and sends them to the service's Add call. The
 * call also carries the billnumberids and type page parameters passed in by the caller. The type
 * value decides which ids are required: 1 needs dtypeid, 2 needs etypeid, and 3 needs both.
 */
using System;
using Carpa.Collections;
using Galbenia.Windows.Gaml;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using CarpaServer.Base.Proxy;
using CarpaClient.Plug;
using SelneFen.Base;

namespace CarpaClient.Base
{
	public class AddDtypeEtypeAction : PageAction<AddDtypeEtypeForm, AddDtypeEtypeServiceProxy>
	{
        public override void Initialize()
        {
            base.Initialize();
        }

        //确定
        internal void btnOk_Click(object sender, EventArgs e)
        {
            IHashObject data = this.Form.SaveData();
            string dtypeid = data.GetValue<string>("dtypeid");
            string etypeid = data.GetValue<string>("etypeid");
            int type = base.PageParams.GetValue<int>("type");
            string billnumberids = base.PageParams.GetValue<string>("billnumberids");
            // These checks only catch the empty string, so a null id is not caught. For example,
            // type 3 with dtypeid "" and any etypeid matches the third condition, and type 1 with
            // an empty etypeid matches none of them.
            UIUtils.CheckError(type == 1 && dtypeid == string.Empty, "部门信息不能为空");
            UIUtils.CheckError(type == 2 && etypeid == string.Empty, "职员信息不能为空");
            UIUtils.CheckError(type == 3 && (dtypeid == string.Empty || etypeid == string.Empty), "部门经手人信息不能为空");
            // The success message is shown and the form is closed as accepted only inside the
            // callback, after Add has succeeded.
            Service.Add(dtypeid, etypeid,billnumberids, type,delegate()
            {
                MessageBox.Show("基本信息添加成功!");
                this.Form.DoOk();
            });
        }
        public AddDtypeEtypeAction(AddDtypeEtypeForm form)
            : base(form)
        { }

        public AddDtypeEtypeAction()
        { }

        protected override AddDtypeEtypeForm CreateForm()
        {
            return GamlReader.LoadForm<AddDtypeEtypeForm>("Base/AddDtypeEtype.gaml");
        }
	}
 }
