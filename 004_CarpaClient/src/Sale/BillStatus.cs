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
		UnKnow = 3
	}


}
