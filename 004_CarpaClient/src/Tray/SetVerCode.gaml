<Form>
  <Label Name="Text" />
  <CheckBox Name="VerCheck" />
  <Button Name="BtnOk" Text="doOnClick" />
</Form>
