<Form>
  <CheckBox Name="b1" />
  <CheckBox Name="b2" />
  <CheckBox Name="b3" />
  <CheckBox Name="b4" />
  <CheckBox Name="b5" />
  <Button Name="__button1" Text="doConfirm" />
</Form>
