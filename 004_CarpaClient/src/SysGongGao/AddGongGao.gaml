<Form>
  <Hotkey Name="__hotkey1" />
  <Label Name="userId" />
  <DateEdit Name="startdate" />
  <XWSelectorEdit Name="StypeName" />
  <TextEdit Name="Title" />
  <MemoEdit Name="Content" />
  <Button Name="__button1" Text="确认添加公告" />
</Form>
