<Form>
  <HiddenField Name="hdnBillType" />
  <HiddenField Name="hdnBillStyle" />
  <HiddenField Name="hdnBtypeLx" />
  <DateEdit Name="startDate" />
  <DateEdit Name="endDate" />
  <DropDownEdit Name="RepairState" />
  <Button Name="btnQuery" Text="doQuery" />
  <XWSelectorEdit Name="stype" />
  <XWSelectorEdit Name="ktypeFullName" />
  <XWSelectorEdit Name="etypeFullName" />
  <XWSelectorEdit Name="dtypeFullName" />
  <TextEdit Name="billcode" DataField="billcode" />
  <TextEdit Name="LinkMan" />
  <TextEdit Name="LinkTel" />
  <XWSelectorEdit Name="ptypeFullName" />
  <TextEdit Name="Serial" />
  <XWGrid Name="grid">
    <MultiSelectColumn Name="__卍grid卍multiSelectColumn1" />
  </XWGrid>
  <Button Name="btnConfirm" Text="doConfirm" />
  <CloseButton Name="btnClose" />
</Form>
