<Form>
  <HiddenField Name="srcPtypeid" />
  <HiddenField Name="srcBtypeid" />
  <HiddenField Name="srcKtypeid" />
  <HiddenField Name="oldPtypeid" />
  <HiddenField Name="oldBtypeid" />
  <HiddenField Name="oldKtypeid" />
  <HiddenField Name="oldLendQty" />
  <HiddenField Name="oldBorrowQty" />
  <HiddenField Name="mode" DataField="mode" />
  <XWSelectorEdit Name="btypeid" DataField="btypeid" />
  <XWSelectorEdit Name="ktypeid" DataField="ktypeid" />
  <XWSelectorEdit Name="stypeid" />
  <XWSelectorEdit Name="ptypeid" DataField="ptypeid" />
  <NumberEdit Name="borrow" DataField="borrow" />
  <Button Name="BorrowSerialBtn" Text="SetSerial" />
  <NumberEdit Name="borrownqty" />
  <NumberEdit Name="lend" />
  <Button Name="LendSerialBtn" Text="SetSerial" />
  <NumberEdit Name="lendnqty" />
  <Button Name="btnOk" Text="doOk" />
</Form>
