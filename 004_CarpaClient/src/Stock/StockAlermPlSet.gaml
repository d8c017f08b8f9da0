<Form>
  <DropDownEdit Name="d11" DataField="d11" />
  <DropDownEdit Name="d12" DataField="d12" />
  <NumberEdit Name="d13" DataField="d13" />
  <DropDownEdit Name="d21" DataField="d21" />
  <DropDownEdit Name="d22" DataField="d22" />
  <NumberEdit Name="d23" DataField="d23" />
  <DropDownEdit Name="d31" DataField="d31" />
  <DropDownEdit Name="d32" DataField="d32" />
  <NumberEdit Name="d33" DataField="d33" />
  <Button Name="btnOk" Text="doConfirm" />
</Form>
