<Form>
  <HiddenField Name="sorttype" />
  <HiddenField Name="sortvalue" />
  <HiddenField Name="showredbill" />
  <RadioButtonList Name="sradbtnlist" />
  <CheckBox Name="ssorttype" />
  <CheckBox Name="sshowredbill" />
  <Button Name="__button1" Text="Writes the choices into hidden fields before DoOk" />
</Form>
