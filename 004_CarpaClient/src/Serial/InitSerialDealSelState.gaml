<Form>
  <HiddenField Name="stateChoseIndex" />
  <HiddenField Name="statevalues" />
  <HiddenField Name="state" />
  <CheckBox Name="c1" />
  <CheckBox Name="c2" />
  <CheckBox Name="c3" />
  <CheckBox Name="c4" />
  <CheckBox Name="c5" />
  <CheckBox Name="c6" />
  <CheckBox Name="c7" />
  <CheckBox Name="c8" />
  <CheckBox Name="c9" />
  <Button Name="selAll" Text="doSelAll" />
  <Button Name="btnConfirm" Text="doConfirm" />
</Form>
