/*
 * Backs a forum search dialog. It builds a parameter set either from the user's field choices
 * (doSearch) or from preset buttons told apart by their Tag (doGoto). It then closes the dialog
 * and opens the search result page as an MDI window with those parameters. The catalog list marks
 * columns that have children, and choosing such a column is refused.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Visifire.Charts;
using Galbenia.Windows.Common;
using Carpa.Collections;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using Carpa.Silverlight;
using CarpaClient.Plug;
using Proxy = CarpaServer.NewOA.Proxy;

namespace CarpaClient.NewOA
{
    public partial class BBS_FullTextSearchAction : Galbenia.Windows.Controls.PageAction<CarpaClient.NewOA.BBS_FullTextSearchForm, CarpaServer.NewOA.Proxy.BBS_FullTextSearchServiceProxy>
    {
        public override void Initialize()
        {
            base.Initialize();
        }

        public void doChange(object sender, EventArgs e)
        {
            Galbenia.Windows.Controls.RadioButton rbutton = sender as Galbenia.Windows.Controls.RadioButton;
            // Only the checked button turns blue. The other of the two search-mode buttons is then
            // set to black, depending on whether content search is the checked one.
            if(rbutton.IsChecked)
            {
                rbutton.TextColor="blue";
				if(this.Form.contensearch.IsChecked)
				{
				    this.Form.authorsearch.TextColor="black";
				}
				else
				{
				    this.Form.contensearch.TextColor="black";
				}
			}
        }

        public void doSearch(object sender, EventArgs e)
        {
            IHashObject pdata = new HashObject();	
			pdata["keyword"]=this.Form.keyword.Text;
			// If neither mode is checked, no authororcontent, content or author keys are sent at
			// all.
			if(this.Form.contensearch.IsChecked)
			{
			  pdata["authororcontent"]=this.Form.contensearch.Tag;
			  pdata["content"]=this.Form.content.Value;
			}else if(this.Form.authorsearch.IsChecked)
			{
			  pdata["authororcontent"]=this.Form.authorsearch.Tag;
			  pdata["author"]=this.Form.author.Value;
			}
			pdata["date"]=this.Form.date.Value;
			pdata["sort"]=this.Form.sort.Value;
			pdata["pagesize"]=this.Form.pageSize.Text;
			pdata["catalogid"]=this.Form.item.Value;
			if(this.Form.asc.IsChecked)
			{
			   pdata["sortmode"]="up";
			}
			else
			{
			   pdata["sortmode"]="Down";
			}
			
			// Both fields are set to 5 for a free-form search. The preset buttons in doGoto use
			// their Tag number instead.
			pdata["formtitle"]=5;
			pdata["searchclass"]=5;
			
			// The dialog closes with OK before the result page opens. doGoto uses Close instead.
			Form.DoOk();
			
			PageAction actionc = ObjectFactory.Create<Galbenia.Windows.Controls.PageAction>(typeof(CarpaClient.NewOA.BBS_FullTextSearchResultAction));
			actionc.PageParams = pdata;
			actionc.ExecuteMDI();
		}
		
		public void doGoto(object sender,EventArgs e)
		{
		   Galbenia.Windows.Controls.Button btn = sender as Galbenia.Windows.Controls.Button;
			IHashObject pdata = new HashObject();

			// Tags "1" and "2" are author-mode presets covering all dates ("999"), sorted newest
			// first by DateTime. "1" searches titles and "2" searches replies.
			if(btn.Tag.ToString() == "1" || btn.Tag.ToString() == "2")
			{
			    pdata["keyword"]=this.Form.keyword.Text;		    
			    pdata["authororcontent"]=this.Form.authorsearch.Tag;
			    pdata["date"] = "999";
			    pdata["sort"] = "DateTime";
			    pdata["pagesize"] = 30;			    
			    pdata["sortmode"] = "Down";			    			    
			   if(btn.Tag.ToString() == "1")
			   {
			      pdata["author"]="Title";
			   }
			   else
			   {
			      pdata["author"]="Reply";
			   }

			}
            // Tags "3" and "4" are content-mode presets matching titles, sorted by click count or
            // by reply count.
            if (btn.Tag.ToString() == "3" || btn.Tag.ToString() == "4")
            {			
			    pdata["date"]="999";
			    pdata["content"]="InTitle";
			    pdata["pagesize"] = 30;
			    pdata["sortmode"] = "down";			    
			    pdata["authororcontent"]=this.Form.contensearch.Tag;
			   if(btn.Tag.ToString() == "3")
			   {
			      pdata["sort"]="ClickNumber";
			   }
			   else
			   {
			      pdata["sort"]="ReplyNumber";
			   }
			}
			// Tag "0" is a content-mode preset over date range "2", sorted ascending by DateTime.
			if(btn.Tag.ToString() == "0")
			{
			   pdata["date"] = "2";
			   pdata["sort"]="DateTime";
			   pdata["pagesize"] = 30;
			   pdata["sortmode"] = "up";
			   pdata["content"]="InTitle";
			   pdata["authororcontent"]=this.Form.contensearch.Tag;
			}
			
			pdata["catalogid"]=this.Form.item.Value;
			// The Tag must be an integer string here; any other Tag still sends only catalogid,
			// searchclass and formtitle.
			pdata["searchclass"]=Convert.ToInt32(btn.Tag);
			pdata["formtitle"] = btn.Tag.ToString();
			
			Form.Close();
			
			PageAction actionc = ObjectFactory.Create<Galbenia.Windows.Controls.PageAction>(typeof(CarpaClient.NewOA.BBS_FullTextSearchResultAction));
			actionc.PageParams = pdata;
			actionc.ExecuteMDI();
		}
		
		public void doRendering(object sender,ListItemRenderingEventArgs e)
        {
            IHashObject data = e.Data as IHashObject;
            // A nonzero sonnumber marks a catalog entry with child entries, and it is drawn in
            // blue; entries with no value or zero are drawn in black.
            if (data["sonnumber"]!=null&&data["sonnumber"].ToString() != "0")
			{
			    e.TextColor = "#0000ff";
			}
			else
			{
			   e.TextColor = "#000000";
			}
        }
		
		public void doItemChanged(object sender,EventArgs e)
		{
			DropDownEdit key = sender as DropDownEdit;
            IHashObject regdata = key.SelectedItem as HashObject;
			// Choosing a catalog with children shows an alert and resets the selection to the
			// first item, so only leaf catalogs stay selected.
			if(regdata["sonnumber"]!=null&&regdata["sonnumber"].ToString() != "0")
			{
			   UIUtils.CheckAlert(true, "不能选择非叶子节点栏目！");
			   key.SelectedIndex = 0;
			    
			 }
		}
		
        public BBS_FullTextSearchAction(CarpaClient.NewOA.BBS_FullTextSearchForm form) : base(form) { }

        public BBS_FullTextSearchAction() { }

        protected override CarpaClient.NewOA.BBS_FullTextSearchForm CreateForm()
        {
            return GamlReader.LoadForm<CarpaClient.NewOA.BBS_FullTextSearchForm>("NewOA/BBS_FullTextSearch.gaml");
        }

    }
}
