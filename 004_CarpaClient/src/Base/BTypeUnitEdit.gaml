<Form>
  <HiddenField Name="BillID" />
  <Label Name="repLabel" />
  <RadioButtonList Name="BillType" />
  <XWSelectorEdit Name="btype" DataField="btype" />
  <XWSelectorEdit Name="Sname" />
  <XWSelectorEdit Name="Scategory" />
  <Button Name="SaveBtn" Text="doConfirm" />
</Form>
