<Form>
  <HiddenField Name="usercode" DataField="usercode" />
  <HiddenField Name="fullname" DataField="fullname" />
  <TextEdit Name="content" />
  <Button Name="__button1" Text="doQuery" />
  <XWGrid Name="grid" />
  <Button Name="__button2" Text="新建" />
  <Button Name="__button3" Text="doRowDbClick" />
</Form>
