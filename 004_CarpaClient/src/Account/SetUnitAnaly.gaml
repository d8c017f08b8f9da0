<Form>
  <HiddenField Name="Btypeid" />
  <NumberEdit Name="ARLimite" />
  <NumberEdit Name="APLimite" />
  <CheckBox Name="SetAll" />
  <Button Name="__button1" Text="DoOk" />
</Form>
