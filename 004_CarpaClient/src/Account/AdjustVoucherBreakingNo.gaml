<Form>
  <TextEdit Name="stype" DataField="stype" />
  <XWGrid Name="grid" />
  <Button Name="__button1" Text="重新编码事件" />
  <Button Name="__button2" Text="手工编码事件" />
  <Button Name="__button3" Text="确认事件" />
</Form>
