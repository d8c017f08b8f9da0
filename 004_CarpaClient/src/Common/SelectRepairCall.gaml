<Form>
  <DateEdit Name="startDate" />
  <DateEdit Name="endDate" />
  <Button Name="btnQuery" Text="查询" />
  <HiddenField Name="hdnBillType" />
  <HiddenField Name="hdnBillStyle" />
  <HiddenField Name="hdnBtypeLx" />
  <XWSelectorEdit Name="stype" />
  <XWSelectorEdit Name="ktypeFullName" />
  <XWSelectorEdit Name="etypeFullName" />
  <XWSelectorEdit Name="dtypeFullName" />
  <TextEdit Name="billcode" DataField="billcode" />
  <TextEdit Name="Serial" />
  <TextEdit Name="LinkMan" />
  <TextEdit Name="LinkTel" />
  <XWSelectorEdit Name="ptypeFullName" />
  <XWGrid Name="grid">
    <MultiSelectColumn Name="__卍grid卍multiSelectColumn1" />
    <Column DataField="stypeid" />
  </XWGrid>
  <Button Name="btnConfirm" Text="doConfirm" />
  <CloseButton Name="btnClose" />
</Form>
