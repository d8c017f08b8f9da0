<Form>
  <HiddenField Name="Ptypeid" />
  <NumberEdit Name="NewUpLimite" />
  <NumberEdit Name="NewDownLimite" />
  <CheckBox Name="SetAll" />
  <Button Name="__button1" Text="DoOk" />
</Form>
