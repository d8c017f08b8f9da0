<Form>
  <HiddenField Name="hstate" />
  <HiddenField Name="state" />
  <HiddenField Name="hint" />
  <HiddenField Name="tag" />
  <CheckBox Name="c1" />
  <CheckBox Name="c2" />
  <CheckBox Name="c3" />
  <CheckBox Name="c4" />
  <CheckBox Name="c5" />
  <CheckBox Name="c6" />
  <CheckBox Name="c7" />
  <CheckBox Name="c8" />
  <CheckBox Name="c9" />
  <CheckBox Name="c10" />
  <CheckBox Name="c11" />
  <CheckBox Name="c12" />
  <CheckBox Name="c13" />
  <CheckBox Name="c14" />
  <CheckBox Name="c15" />
  <CheckBox Name="c16" />
  <CheckBox Name="c17" />
  <CheckBox Name="c18" />
  <CheckBox Name="c19" />
  <CheckBox Name="c20" />
  <CheckBox Name="c21" />
  <CheckBox Name="c22" />
  <Button Name="__button1" Text="doSelAll" />
  <Button Name="btnConfirm" Text="doConfirm" />
</Form>
