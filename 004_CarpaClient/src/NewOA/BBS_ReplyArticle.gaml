<Form>
  <HiddenField Name="C" />
  <HiddenField Name="id" DataField="id" />
  <HiddenField Name="catalogid" DataField="catalogid" />
  <HiddenField Name="pid" DataField="pid" />
  <TextEdit Name="title" DataField="title" />
  <RadioButtonList Name="format" DataField="format" />
  <TextEdit Name="content" DataField="content" />
  <RadioButtonList Name="rdioImg" />
  <Button Name="__button1" Text="回复操作" />
  <Button Name="__button2" Text="刷新" />
</Form>
