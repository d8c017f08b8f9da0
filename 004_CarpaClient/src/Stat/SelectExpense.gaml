<Form>
  <HPanel Name="stypePanel" />
  <Label Name="stype" />
  <DateEdit Name="startdate" />
  <DateEdit Name="enddate" />
  <TextEdit Name="txtBillCode" />
  <XWSelectorEdit Name="atypeFullName" />
  <XWSelectorEdit Name="btypeFullName" />
  <XWSelectorEdit Name="dtypeFullName" />
  <XWSelectorEdit Name="etypeFullName" />
  <Button Name="__button1" Text="doQuery" />
  <XWGrid Name="grid">
    <MultiSelectColumn Name="__卍grid卍multiSelectColumn1" />
    <Column DataField="stypeid" />
  </XWGrid>
  <Button Name="__button2" Text="显示单据" />
  <Button Name="__button3" Text="doConfirm" />
</Form>
