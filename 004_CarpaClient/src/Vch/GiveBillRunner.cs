/*
 * After a goods bill is saved, or from its form, this code offers to open the related gift bill
 * page. Relate copies the bill's type ids and full names into Params and picks a prompt word and
 * page path by bill type. Once the user confirms, it opens that page with the saved bill number as
 * the link. It then closes the search popup and, if the bill grid is read-only, the bill form and
 * its parent. doInputGiveBill rebuilds Bill and SaveResult from the form's data source to reuse
 * Relate. doQueryGiveBill opens a detail query page and follows the same closing rules.
 */
using System;
using System.Collections.Generic;
using Carpa.Collections;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using CarpaServer.Common;
using ObjectHashMapper = CarpaServer.Common.ObjectHashMapper;
using CarpaServer.Common.Proxy;

namespace CarpaClient.Vch
{
    public class GiveBillRunner
    {
        /// <summary>
        /// Relate and doSomeClose cope with a null pack, while doInputGiveBill and doQueryGiveBill
        /// need it to be set.
        /// </summary>
        GoodsBillUI pack;

        public GiveBillRunner( GoodsBillUI pack )
        {
            this.pack = pack;
        }

        public void Relate( Bill data, SaveResult result_ )
        {
            Params p = new Params();
            p.etypeid = data.etypeid;
            p.efullname = data.efullname;
            p.stypeid = data.stypeid;
            p.sfullname = data.sfullname;
            p.dtypeid = data.dtypeid;
            p.dfullname = data.dfullname;
            p.ktypeid = data.ktypeid;
            p.kfullname = data.kfullname;
            p.btypeid = data.btypeid;
            p.bfullname = data.bfullname;
            p.dealbtypeid = data.dealbtypeid;
            p.dealbname = data.dealbname;
            // ttou[0] is the word put into the prompt and ttou[1] the page path; for an unmapped
            // bill type both are empty strings.
            string[] ttou = GetBillTypeTipOrUrl( data );
            if( UIUtils.Confirm( string.Format( "您现在是否需要录入{0}的商品？  \n", ttou[ 0 ] ) ) )
            {
                // The saved bill's number id links the new bill back to the source bill; it is set
                // only after the user agrees.
                p.relatebuysalebillid = result_.billnumberid;
                if( pack != null )
                    pack.Form.FormParams[ "draftselectclose" ] = "1";
                PageManager.ShowPage( ttou[ 1 ], p.ToHash() );
                doSomeClose();
            }
        }

        private string[] GetBillTypeTipOrUrl( Bill bil )
        {
            // GIVE and GIVED share the same prompt word and page, while GIVE_ME maps to its own
            // page.
            var mp = 
                new Dictionary<int, string[]>
                {
                    { (int)BillType.GIVE, new[] { "赠送", "~/Vch/GiveBill.gaml" } },
                    { (int)BillType.GIVED, new[] { "赠送", "~/Vch/GiveBill.gaml" } },
                    { (int)BillType.GIVE_ME, new[] { "获赠", "~/Vch/GiveMeBill.gaml" } }
                };
            foreach( KeyValuePair<int, string[]> kvp in mp )
            {
                if( bil.billtype == kvp.Key )
                    return kvp.Value;
            }
            // An unmatched bill type falls through to two empty strings instead of throwing.
            return new[] { string.Empty, string.Empty };
        }

        private void doSomeClose()
        {
            // The popup from that layout is closed whether or not pack is set.
            Form frm = PageManager.FindPopupForm( "Vch/BillGridFindPtype.gaml" );
            if( frm != null )
            {
                frm.Close();
            }
            if( pack == null )
                return;
            if( pack.Form == null )
                return;
            // An editable grid keeps the bill form open, so only read-only views are closed here.
            if( !pack.Grid.IsReadOnly )
                return;
            pack.Form.Close();
            // ParentForm is read after Close; a parent with that fixed title stays open, and any
            // other parent is closed too.
            if( pack.Form.ParentForm != null )
            {
                if( pack.Form.ParentForm.Title != "经营历程" )
                    pack.Form.ParentForm.Close();
            }
        }

        public void doInputGiveBill()
        {
            IHashObject ho = ( IHashObject )pack.Form.DataSource;
            Bill data = new Bill();
            data.FromHash( ho );
            var sr = new SaveResult();
            // Relate reads the link id from SaveResult, so it is filled straight from the raw data
            // source here.
            sr.billnumberid = Convert.ToString( ho[ "billnumberid" ] );
            Relate( data, sr );
        }

        public void doQueryGiveBill()
        {
            HashObject dic = new HashObject();
            dic.Add( "startdate", pack.Form.GetControl< HiddenField >( "StartDate" ).Value );
            dic.Add( "enddate", pack.Form.GetControl< HiddenField >( "EndDate" ).Value );
            dic.Add( "billtype", (int)pack.BillType );
            dic.Add( "querytype", "CX");
            dic.Add( "billnumberid", pack.BillNumberId.Value );
            // stypeid is sent empty while sfullname carries the subsite box text, so the detail
            // page gets the name only.
            dic.Add( "stypeid", "" );
            dic.Add( "sfullname", pack.Subsite.Text );
            PageManager.ShowPage("~/GiveBill/GiveBillGlCxDetail.gaml",  dic);
            // These are the same closing rules as doSomeClose, without the popup step.
            if( pack.Form == null )
                return;
            if( !pack.Grid.IsReadOnly )
                return;
            pack.Form.Close();
            if( pack.Form.ParentForm != null )
            {
                if( pack.Form.ParentForm.Title != "经营历程" )
                    pack.Form.ParentForm.Close();
            }
        }

        /// <summary>
        /// Carries the copied bill fields to the opened page through ToHash.
        /// </summary>
        public class Params : CarpaServer.Common.ObjectHashMapper
        {
            public string relatebuysalebillid;
            public string etypeid;
            public string efullname;
            public string stypeid;
            public string sfullname;
            public string dtypeid;
            public string dfullname;
            public string ktypeid;
            public string kfullname;
            public string btypeid;
            public string bfullname;
            public string dealbtypeid;
            public string dealbname;
        }
    }
}
