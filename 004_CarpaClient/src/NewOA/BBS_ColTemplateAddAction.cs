/*
 * Builds a permission grid for a template from the server's "list" of rows. It keeps only rows
 * whose parentid starts with the given six-character prefix and adds a final "全选" summary row
 * whose flags are the product of each flag over the kept rows. Clicking a checkbox column either
 * pushes the summary value down to every row or recomputes the summary from them. Grid rows are
 * the same objects as the entries in list, so edits reach list, and doSelectOK sends that full
 * list with the template name. InItData must run first because it sets list and the grid source.
 */
namespace CarpaClient.NewOA
{
	using System; 
	using Carpa.Collections;
	using Galbenia.Windows;
	using Galbenia.Windows.Controls;
	using Galbenia.Windows.Gaml;
	using CarpaServer.NewOA.Proxy; 
	using CommonAttribute;
	using System.Collections.Generic;
	using Galbenia.Windows.Common;
	using ArrayList = System.Collections.ArrayList;
	
	///<summary>
	///表单操作实现程序。
	///</summary>
	public class BBS_ColTemplateAddAction : PageAction<BBS_ColTemplateAddForm, BBS_ColTemplateAddServiceProxy>
	{
		 /// <summary>
		 /// Full row set from the server context. InItData only filters it for display, and
		 /// doSelectOK sends it whole.
		 /// </summary>
		 private System.Collections.IList list;
		
		public BBS_ColTemplateAddAction(BBS_ColTemplateAddForm form) : base(form)
		{
		}
		
		public BBS_ColTemplateAddAction()
		{
		}
		
		protected override BBS_ColTemplateAddForm CreateForm()
		{
			return GamlReader.LoadForm<BBS_ColTemplateAddForm>("NewOA/BBS_ColTemplateAdd.gaml");
		}
		
		public override void Initialize()
		{
			base.Initialize();
			//处理权限表
			 InItData("001001");
		} 
		
		public void InItData(string sType){
			list=(System.Collections.IList)((GamlContext)(base.ServerContext))["list"];
			//读/写/删修/固定/标题/观摩/栏目
			ArrayList rslist=new ArrayList();
			// One running product per flag, in the order read, write, delete/modify, fixed, title,
			// emulate, column. Each starts at 1, so it stays 1 only if every kept row has 1; for
			// example, bread values 1, 1, 0 give 0.
			int[] ichk={1,1,1,1,1,1,1};
			int slen=0;
			foreach(IHashObject  ihash in list)
			{
				// Rows whose parentid is shorter than six characters fail the length test and are
				// never passed to Substring.
				slen=((IHashObject)ihash).GetValue<string>("parentid").Length;	
				if(slen>=6&&((IHashObject)ihash).GetValue<string>("parentid").Substring(0,6)==sType){
					// A row with either of these two type ids is skipped, and the scan goes on
					// with later rows.
					if(((IHashObject)ihash)["typeid"].ToString().Equals("001003002")||((IHashObject)ihash)["typeid"].ToString().Equals("001003003")){
						continue;
					}
					rslist.Add(ihash);
					// Each flag goes through Convert.ToInt32, so a boolean true counts as 1 and
					// false as 0.
					ichk[0]=ichk[0]*System.Convert.ToInt32(((IHashObject)ihash)["bread"]);
					ichk[1]=ichk[1]*System.Convert.ToInt32(((IHashObject)ihash)["bwrite"]);
					ichk[2]=ichk[2]*System.Convert.ToInt32(((IHashObject)ihash)["bdel"]);
					ichk[3]=ichk[3]*System.Convert.ToInt32(((IHashObject)ihash)["bdocking"]);
					ichk[4]=ichk[4]*System.Convert.ToInt32(((IHashObject)ihash)["btitle"]);
					ichk[5]=ichk[5]*System.Convert.ToInt32(((IHashObject)ihash)["bemulate"]);
					ichk[6]=ichk[6]*System.Convert.ToInt32(((IHashObject)ihash)["bcote"]);
					
				}
			}
			// The summary row is always added last, and DoClick depends on that. If no row
			// matches, it is the only row and all its flags stay 1.
			IHashObject qxhs=new HashObject();
			qxhs["bread"]=ichk[0];
			qxhs["bwrite"]=ichk[1];
			qxhs["bdel"]=ichk[2];
			qxhs["bdocking"]=ichk[3];
			qxhs["btitle"]=ichk[4];
			qxhs["bemulate"]=ichk[5];
			qxhs["bcote"]=ichk[6];
			qxhs["newname"]= "全选";
			rslist.Add(qxhs);
			((DataGrid)(this.Form.grid)).DataSource= rslist;
		}
		
		//管理类型
		public void doChange(object sender, EventArgs e)
		{
			// The selected radio value becomes the six-character prefix that InItData filters on.
			object typeid=Form.radioMenuList.Value;
			InItData(typeid.ToString());
		
		}
		
		public void doSelectOK(object sender, EventArgs e)
		{
			IHashObject pageParams = this.Form.PageParams.Clone();
			// With an empty name the service is never called and the form stays open.
			if(this.Form.tpower.Text.Equals("")){
				Galbenia.Windows.Common.MessageBox.Show("模板未命名！");
				return;
			}	
			pageParams["templatename"]=this.Form.tpower.Text;
			// The form closes only when the service reports success; on failure it stays open so
			// the user can save again.
			this.Service.modifypoewr(list,pageParams, delegate(bool result)
			{
				if (result == true)
				{
					Galbenia.Windows.Common.MessageBox.Show("当前模板设置保存成功");
					this.Form.Close();
				}
				else
				{
					Galbenia.Windows.Common.MessageBox.Show("当前模板设置保存失败");
				}
			});

		}
		
		public void DoClick(object sender, EventArgs e)
		{
			// The selected row is taken as the row whose checkbox was just clicked.
			IHashObject qxhs =(IHashObject) ((DataGrid)(this.Form.grid)).SelectedRowItem ;
			lock (((DataGrid)(this.Form.grid)).DataSource)
			{
				System.Collections.IList rslist=((DataGrid)(this.Form.grid)).DataSource;
				CheckBoxColumn checkBoxColumn=(CheckBoxColumn)(sender);
				string sname= checkBoxColumn.Caption.Trim();
				string rsname="";
				// The column caption selects the flag key. A caption not listed leaves rsname
				// empty.
				switch(sname){
					case "读":
						rsname="bread";
						break;
					case "写":
						rsname="bwrite";
						break;	
					case "删修":
						rsname="bdel";
						break;		
					case "固定":
						rsname="bdocking";
						break;	
					case "标题可见":
						rsname="btitle";
						break;			
					case "设置观摩":
						rsname="bemulate";
						break;	
					case "栏目可见":
						rsname="bcote";
						break;			
				}
				//全选
				if(((IHashObject)qxhs)["newname"].ToString().Trim()!="全选"){
					bool ss=true;
					int i;
					for(i=0;i<rslist.Count-1;i++){
						ss=ss&&System.Convert.ToBoolean(((IHashObject)rslist[i])[rsname]);
					}
					((IHashObject)rslist[rslist.Count-1])[rsname]=ss;
					((DataGrid)(this.Form.grid)).ModifyRowData(rslist.Count-1,rslist[rslist.Count-1],true);
				}else{
					// The summary row changed, so its value is copied to every other row and each
					// row is redrawn.
					int i;
					for(i=0;i<rslist.Count-1;i++){
						((IHashObject)rslist[i])[rsname]=System.Convert.ToBoolean(((IHashObject)qxhs)[rsname]);
						((DataGrid)(this.Form.grid)).ModifyRowData(i,rslist[i],true);
					}
				}
				
				
			
			}
		}
		
		 //Rendering 
		public void DoCellRendering(object sender, DataGridCellRenderingEventArgs e)
		{
			IHashObject qxhs =(IHashObject) e.RowData ;
			if(((IHashObject)qxhs)["newname"].ToString().Trim()=="全选"){
				e.BackColor="Gray";
			}
											
		}
	
	}
}
