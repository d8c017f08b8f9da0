<Form>
  <TextEdit Name="txtCode" />
  <TextEdit Name="txtName" />
  <TextEdit Name="txtContent" />
  <CheckBox Name="user1" />
  <CheckBox Name="user2" />
  <Button Name="__button1" Text="doConfirm" />
</Form>
