/*
 * A selector attached to an XWSelectorEdit. It needs a branch ("stypeid") from the edit's form,
 * except for the "V3" product, where "00001" is used. A button click fills the selector page's
 * parameters (branch, scheme, and parent from the edit's Tag) and opens
 * CountDownAtypeSelector.gaml. Pressing Enter with changed text calls the filter service directly
 * and fills the edit when exactly one row matches. DoSelectorSelected joins the keys and values of
 * the dialog's ReturnValue and writes them into the edit and its bound fields.
 */
using System;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Common;
using CarpaServer;
using Carpa.Collections;

using System.Collections;
using CarpaServer.Base.Proxy;
using CarpaServer.Common.Proxy;
namespace CarpaClient.Common{
	
	
	public class CountDown_Atype:BaseTypeSelector{
		
		protected Galbenia.Windows.Controls.XWSelectorEdit edit ;
		
		private string pageUrl{
			get{
				return "~/Common/CountDownAtypeSelector.gaml";
			}
		}
		
		protected override void DoButtonClick(){
			if (IsDoEnter){
				IsDoEnter = false;
			}
			else{
				// The owning edit is stored in the field before the form data is read from it.
				edit = OwningEdit;
				Carpa.Collections.IHashObject formData = this.edit.Form.SaveData(true , false);
				// The product name is compared in upper case, so "v3" also matches.
				if (AppUtilsClient.produceName.ToUpper() == "V3"){
					formData["stypeid"] = "00001";
				}
				else{
					UIUtils.CheckError( (formData == null || formData.GetValue<string>("stypeid" ) == ""),"请选择分支机构！" );
				}
				// 设置对话框参数。
				this.edit.SelectorPageParams["query"] = "";
				this.edit.SelectorPageParams["stypeid"] = formData["stypeid"];
				// The parent id is the edit's Tag, or "00001" when Tag is null.
				this.edit.SelectorPageParams["parid"] = this.edit.Tag ?? "00001";
				this.edit.SelectorPageParams["schemeid"] = formData["schemeid"];
				this.edit.SelectorPageParams["isshowselect"] = true ;
				this.edit.SelectorPage = pageUrl;
			}
		}
		
		
		
		protected override void DoEnterPress(EnterPressEventArgs e){
			edit = this.OwningEdit;
			Carpa.Collections.IHashObject formData = this.edit.Form.SaveData(true , false);
			if (AppUtilsClient.produceName.ToUpper() == "V3"){
				formData["stypeid"] = "00001";
			}
			else{
				UIUtils.CheckError( (formData == null || formData.GetValue<string>("stypeid" ) == ""),"请选择分支机构!" );
			}
			// The lookup runs only when the text is non-empty and was changed since it was last
			// set.
			if (this.edit.Text != "" && this.edit.IsTextChanged ){
				Carpa.Collections.IHashObject hash = new Carpa.Collections.HashObject();
				hash["schemeid"] = formData["schemeid"];
				hash["query"] = this.edit.Text;
				hash["stypeid"] = formData["stypeid"];
				// A synchronous proxy call that sends the typed text as "query" with the same
				// scheme and branch the dialog would use.
				IList list = new CarpaServer.Common.Proxy.CountDownAtypeSelectorServiceProxy().doFilter( hash );
				// A single match fills the edit and sets Cancel to true. Zero or several matches
				// leave Cancel false.
				if ((list != null && list.Count == 1) )
				{
					Carpa.Collections.IHashObject data = list[0] as Carpa.Collections.HashObject;
					SetSelectorEdit(OwningEdit, data["typeid"], data["fullname"].ToString());
					e.Cancel = true;
					return;
				}
			}
			e.Cancel = false;
		}
		
		
		protected override Object DoSelectorSelected(SelectorSelectedEventArgs e){
			Galbenia.Windows.Controls.XWSelectorEdit owningEdit = this.OwningEdit;
			CountDownAtypeSelectorAction selAction = e.Form.Action as CountDownAtypeSelectorAction;
			Carpa.Collections.HashObject selValue = selAction.ReturnValue;
			
			System.String strvalue = string.Empty;
			System.String strdisplay = string.Empty;
			// Keys become the values and entries become the display text. For example,
			// {"101":"A","102":"B"} gives "101,102" and "A；B". A null entry adds an empty name.
			foreach (System.Collections.Generic.KeyValuePair<System.String,System.Object> item in selValue)
			{				
				strvalue += item.Key + ",";
				strdisplay += (item.Value ?? "").ToString() + "；";
			}
			
			strvalue = strvalue.TrimEnd(',');
			strdisplay = strdisplay.TrimEnd('；');
		    // The bound data fields are written first, then the edit's visible Text and Value, so
		    // both stay in step.
		    owningEdit.Form.DataController.SetValue(owningEdit.DataField,strvalue);
		    owningEdit.Form.DataController.SetValue(owningEdit.DisplayField,strdisplay);
		    owningEdit.Text = strdisplay;
		    owningEdit.Value = strvalue;
			IsDoEnter = false;
			return null;
		}
		private bool IsDoEnter = false;
    }
}
