<Form>
  <HiddenField Name="mPty" />
  <TextEdit Name="pfullname" />
  <Button Name="__button1" Text="执行查询方法" />
  <XWGrid Name="grid" />
  <Button Name="__button2" Text="执行按钮事件" />
</Form>
