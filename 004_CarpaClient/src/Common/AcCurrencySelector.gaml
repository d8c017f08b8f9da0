<Form>
  <HiddenField Name="cid" />
  <HiddenField Name="usercode" />
  <HiddenField Name="fullname" />
  <TextEdit Name="search" DataField="search" />
  <Button Name="__button1" Text="过滤" />
  <XWGrid Name="grid" />
  <Button Name="__button2" Text="确定" />
</Form>
