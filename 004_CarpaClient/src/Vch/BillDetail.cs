/*
 * Represents one line of a bill as plain public fields. ObjectHashMapper fills these fields from a
 * hash, and Bill.GetBillDetail calls FromHash on each new instance. Most amounts and quantities
 * are nullable decimals, so an unset value stays null rather than zero. serial, stockcheckserial,
 * lanvatotypeid and Base start as empty strings, and nid starts at 0.
 */
using System;
using CarpaServer.Common;
using Carpa.Collections;

namespace CarpaClient.Vch
{
    public class BillDetail : ObjectHashMapper,IBillDetail
    {
        #region IBillDetail 成太

        public string usercode;
        public string fullname;
        public string ktypeid;
        public decimal? inputcostprice;
        public int handzerocost;
        public decimal? __rowIndex;
        public decimal? qty;
        public string cargoid;
        public decimal? price;
        public decimal? total;
        public decimal? ntotal;
        public decimal? discount;
        public decimal? discountprice;
        public decimal? discounttotal;
        public decimal? tax;
        public decimal? taxprice;
        public decimal? taxtotal;
        public decimal ? adrate;
        public decimal? nsaletotal;
        public string munit;
        public string standardcode;
        public DateTime startdate;
        public DateTime enddate;
        public decimal? oldprice;
        public decimal? changetotal;
        public string etypeid;
        public string efullname;
        public string subname;
        public string dtypeid;
        public string dfullname;
        public string recyclestate;
        public string ktypeid2;
        public string kfullname2;
        public decimal? costprice;
        public decimal? costtotal;
        public string validdate;
        public DateTime  requestdate;
        public string itemid;
        public string nunit;
        public decimal? unitrate;
        public decimal? nqty;
        public decimal? countqty;
        public decimal? countnqty;
        /// <summary>
        /// depreciation and netvalue are not nullable, so they read as 0 until set, unlike the
        /// nullable amounts around them.
        /// </summary>
        public decimal  depreciation;
        public decimal  netvalue;
        public decimal? completeqty;
        public decimal? ncompletetotal;
        public decimal? invoiceqty;
        /// <summary>
        /// Because these start as empty strings, code reading them on a fresh instance gets ""
        /// rather than null.
        /// </summary>
        public string serial="";
        public string stockcheckserial = "";
        public int nid = 0;
        public string lanvatotypeid = string.Empty;
        public string Base = string.Empty;
        #endregion
    }
}
