<Form>
  <HiddenField Name="BillType" />
  <HiddenField Name="ChargeOffType" />
  <HiddenField Name="Btype" />
  <HiddenField Name="IsChangeOut" />
  <HiddenField Name="SubSite" />
  <Label Name="BtypeName" />
  <DateEdit Name="StartDate" />
  <DateEdit Name="EndDate" />
  <DropDownEdit Name="BillTypeList" />
  <Button Name="btnSearch" Text="doQuery" />
  <XWSelectorEdit Name="etypeFullName" />
  <XWSelectorEdit Name="DealBtype" />
  <XWSelectorEdit Name="areatypeid" DataField="areatypeid" />
  <XWSelectorEdit Name="checkeFullName" />
  <TextEdit Name="Comment" />
  <DropDownEdit Name="Currency" />
  <XWGrid Name="grid">
    <MultiSelectColumn Name="__卍grid卍multiSelectColumn1" />
  </XWGrid>
  <Button Name="btnConfirm" Text='Only selected grid rows that also have "isselect" set are returned' />
  <Button Name="btnClose" Text="doSelectorFormClose" />
</Form>
