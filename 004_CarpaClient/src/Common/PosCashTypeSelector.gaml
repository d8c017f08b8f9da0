<Form>
  <HiddenField Name="mAty" />
  <TextEdit Name="filter" DataField="filter" />
  <Button Name="__button1" Text="过滤" />
  <XWGrid Name="grid" />
  <Button Name="__button2" Text="选择按钮事件" />
</Form>
