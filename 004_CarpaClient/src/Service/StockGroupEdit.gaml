<Form>
  <HiddenField Name="ptypeid" />
  <HiddenField Name="groupid" />
  <XWGrid Name="grid" />
  <Button Name="__button1" Text="doAdd" />
  <Button Name="__button2" Text="doDel" />
  <TextEdit Name="groupname" />
  <Button Name="__button3" Text="doOk" />
</Form>
