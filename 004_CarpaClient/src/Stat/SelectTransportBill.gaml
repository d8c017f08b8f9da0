<Form>
  <HPanel Name="stypePanel" />
  <Label Name="stype" />
  <DateEdit Name="startdate" DataField="startdate" />
  <DateEdit Name="enddate" />
  <TextEdit Name="txtBillCode" />
  <XWSelectorEdit Name="btypeFullName" />
  <XWSelectorEdit Name="dtypeFullName" />
  <XWSelectorEdit Name="etypeFullName" />
  <Button Name="__button1" Text="doQuery" />
  <XWGrid Name="grid">
    <Column DataField="stypeid" />
  </XWGrid>
  <Button Name="__button2" Text="doShowBill" />
  <Button Name="__button3" Text="doConfirm" />
</Form>
