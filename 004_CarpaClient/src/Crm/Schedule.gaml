<Form>
  <HiddenField Name="flag" />
  <HiddenField Name="id" DataField="id" />
  <HiddenField Name="Names" />
  <HiddenField Name="IDs" />
  <HiddenField Name="needRefresh" />
  <HiddenField Name="scheduledata" />
  <HiddenField Name="schedulerlist" />
  <DateEdit Name="createDate" />
  <Label Name="week" />
  <SelectorEdit Name="writeTo" />
  <TextEdit Name="title" DataField="title" />
  <MemoEdit Name="content" DataField="content" />
  <Button Name="__button1" Text="点击保存按钮" />
  <Button Name="__button2" Text="Always adds a new entry whatever flag is" />
  <Button Name="__button3" Text="needRefresh is set to 1 after a save-and-continue" />
  <Button Name="__button4" Text="doReturn" />
</Form>
