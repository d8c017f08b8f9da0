<Form>
  <DateEdit Name="startDate" />
  <DateEdit Name="endDate" />
  <Button Name="btnQuery" Text="查询" />
  <HiddenField Name="hdnBillType" />
  <HiddenField Name="hdnBillStyle" />
  <HiddenField Name="hdnBtypeLx" />
  <HiddenField Name="LinkMan" />
  <HiddenField Name="LinkTel" />
  <XWSelectorEdit Name="stype" />
  <XWSelectorEdit Name="ktypeFullName" />
  <XWSelectorEdit Name="etypeFullName" />
  <XWSelectorEdit Name="dtypeFullName" />
  <TextEdit Name="billcode" DataField="billcode" />
  <XWSelectorEdit Name="ptypeFullName" />
  <TextEdit Name="Serial" />
  <XWGrid Name="grid">
    <MultiSelectColumn Name="__卍grid卍multiSelectColumn1" />
    <Column DataField="stypeid" />
  </XWGrid>
  <Button Name="btnConfirm" Text="doConfirm" />
  <CloseButton Name="btnClose" />
</Form>
