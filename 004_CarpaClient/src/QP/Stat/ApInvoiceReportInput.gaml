<Form>
  <CheckBox Name="chk" DataField="chk" />
  <Button Name="__button1" Text="doConfirm" />
</Form>
