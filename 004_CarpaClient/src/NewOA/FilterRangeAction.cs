/*
 * Returns the chosen user to the caller. doConfirm copies the userid and username field values
 * into a new hash, exposes it through ReturnRowData, and then calls DoOk.
 */
namespace CarpaClient.NewOA
{
	using System;  
	using Carpa.Collections;
	using Galbenia.Windows.Controls;
	using Galbenia.Windows.Gaml;
	using CarpaServer.NewOA.Proxy;
	using CommonAttribute;
	using Galbenia.Windows.Common;
	
	///<summary>
	///表单操作实现程序。
	///</summary>
	[ExtendMap]
	public class FilterRangeAction : PageAction<FilterRangeForm, FilterRangeServiceProxy>
	{
		private IHashObject  _returnrowdata;
		public IHashObject ReturnRowData
		{
			get
			{
				return _returnrowdata;
			}
			set
			{
				_returnrowdata = value;
			}
		} 
		
		public FilterRangeAction(FilterRangeForm form) : base(form)
		{
		}
		
		public FilterRangeAction()
		{
		}
		
		protected override FilterRangeForm CreateForm()
		{
			return GamlReader.LoadForm<FilterRangeForm>("NewOA/FilterRange.gaml");
		}
		
		public override void Initialize()
		{
			base.Initialize();
		}
		
		 
		
		public void doConfirm(object sender, EventArgs e)
		{
			IHashObject confirm=new HashObject();
			confirm["userid"]=this.Form.userid.Value;
			confirm["username"]=this.Form.username.Value;
			// Set before DoOk, so code that reacts to DoOk already finds the values.
			ReturnRowData=confirm;
			Form.DoOk();			
		}
	}
}
