namespace CarpaClient.Sale
{
   /// <summary>
   /// Numbering differs from CarpaClient.Account.BillStatus, where ALL is 2; the enums are not
   /// interchangeable.
   /// </summary>
   public enum BillStatus
   {
      All=0,
		YJS = 1,
		WJS = 2,
		UnKnow = 3,
		// the query form's radios all, yjs and wjs (SalesReceiptsQueryInputAction)
		all = All,
		dsh = YJS,
		ysh = WJS,
		// no file numbers these codes
		tj = 4
	}


}
