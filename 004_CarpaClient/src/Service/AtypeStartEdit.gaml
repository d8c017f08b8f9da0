<Form>
  <HiddenField Name="typeid" DataField="typeid" />
  <HiddenField Name="type" DataField="type" />
  <Label Name="DisplayTitle" />
  <HPanel Name="sTypeHPanel" />
  <XWSelectorEdit Name="stype" />
  <NumberEdit Name="total" />
  <Button Name="btnOk" Text="doOk" />
</Form>
