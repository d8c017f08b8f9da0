<Form>
  <HiddenField Name="hstate" />
  <HiddenField Name="state" />
  <HiddenField Name="hint" />
  <HiddenField Name="tag" />
  <CheckBox Name="c1" />
  <CheckBox Name="c2" />
  <Button Name="__button1" Text="doSelAll" />
  <Button Name="btnConfirm" Text="doConfirm" />
</Form>
