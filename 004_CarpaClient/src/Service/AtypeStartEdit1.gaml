<Form>
  <HiddenField Name="typeid" DataField="typeid" />
  <HPanel Name="sTypeHPanel" />
  <XWSelectorEdit Name="stype" />
  <NumberEdit Name="total" />
  <Button Name="btnOk" Text="doOk" />
</Form>
