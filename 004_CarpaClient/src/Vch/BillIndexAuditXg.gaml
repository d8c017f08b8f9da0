<Form>
  <HiddenField Name="billnumberid" DataField="billnumberid" />
  <HiddenField Name="hidDepartment" />
  <HiddenField Name="hidETypeId" />
  <DateEdit Name="billdate" DataField="billdate" />
  <TextEdit Name="billcode" />
  <XWSelectorEdit Name="etypeFullName" />
  <XWSelectorEdit Name="dtypeFullName" />
  <XWSelectorEdit Name="wtypeFullName" />
  <HPanel Name="showDay" />
  <NumberEdit Name="Moneydata" />
  <Button Name="__button1" Text="doConfirm" />
</Form>
