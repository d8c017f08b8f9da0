<Form>
  <CheckBox Name="selfiniyear" />
  <Button Name="btnOk" Text="Saves the franchise settings with selfhelp always forced to 0" />
</Form>
