<Form>
  <HPanel Name="BranchGroup" />
  <XWSelectorEdit Name="sOtype" />
  <XWSelectorEdit Name="vipcardno" />
  <Button Name="btnLoad" Text="btnLoadClick" />
  <XWSelectorEdit Name="Employee" />
  <XWSelectorEdit Name="vchType" />
  <XWSelectorEdit Name="sOParenttype" />
  <XWSelectorEdit Name="sOChildtype" />
  <XWSelectorEdit Name="sPtype" />
  <CheckBox Name="isCount" />
  <CheckBox Name="isRed" />
  <Button Name="__button1" Text="doStat" />
  <XWGrid Name="grid">
    <Column DataField="Integral" />
    <Column DataField="$etype$etypeid$efullname" />
    <Column DataField="summary" />
    <Column DataField="qty" />
    <Column DataField="total" />
  </XWGrid>
  <Button Name="btnShowBill" Text="btnShowBillClick" />
  <XWSelectorEdit Name="Branch" DataField="Branch" />
  <EditControl Name="BranchType" DataField="BranchType" />
</Form>
