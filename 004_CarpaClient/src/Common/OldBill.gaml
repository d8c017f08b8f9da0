<Form>
  <HiddenField Name="billType" DataField="billType" />
  <HiddenField Name="limitCost" />
  <DateEdit Name="startDate" DataField="startDate" />
  <DateEdit Name="endDate" DataField="endDate" />
  <RadioButton Name="saleBill" Text="销售单、期初单、零售单" />
  <RadioButton Name="IniBill" Text="销售单、期初单、零售单" />
  <HPanel Name="stypePanel" />
  <XWSelectorEdit Name="stype" />
  <DropDownEdit Name="Currency" />
  <XWSelectorEdit Name="btypeid" DataField="btypeid" />
  <XWSelectorEdit Name="etypeid" DataField="etypeid" />
  <RadioButton Name="retailBill" Text="销售单、期初单、零售单" />
  <XWSelectorEdit Name="btypeid1" />
  <XWSelectorEdit Name="ptypeid" DataField="ptypeid" />
  <Button Name="btnSearch" Text="doSearch" />
  <TextEdit Name="explain" />
  <TextEdit Name="comment" />
  <XWSelectorEdit Name="ktypeid" DataField="ktypeid" />
  <XWSelectorEdit Name="areatypeid" />
  <XWSelectorEdit Name="checkeFullName" />
  <XWGrid Name="grid">
    <MultiSelectColumn Name="__卍grid卍multiSelectColumn1" />
  </XWGrid>
  <Button Name="btnConfirm" Text="选中单据" />
  <XWGrid Name="grid1">
    <XWNumberColumn Name="__卍grid1卍xWNumberColumn1" />
    <XWNumberColumn Name="__卍grid1卍xWNumberColumn2" />
    <XWNumberColumn Name="__卍grid1卍xWNumberColumn3" />
    <XWNumberColumn Name="__卍grid1卍xWNumberColumn4" />
    <XWNumberColumn Name="__卍grid1卍xWNumberColumn5" />
    <XWNumberColumn Name="__卍grid1卍xWNumberColumn6" />
    <XWNumberColumn Name="__卍grid1卍xWNumberColumn7" />
  </XWGrid>
  <Button Name="btnConfirm1" Text="选中商品" />
</Form>
