<Form>
  <HiddenField Name="stypeid" DataField="stypeid" />
  <Label Name="lblTitle" />
  <HPanel Name="stypePanel" />
  <XWSelectorEdit Name="stypeFullName" />
  <CheckBox Name="item" />
  <Button Name="btnOk" Text="doOk" />
  <CloseButton Name="closebtn" />
</Form>
