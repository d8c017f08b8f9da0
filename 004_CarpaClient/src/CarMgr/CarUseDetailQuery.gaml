<Form>
  <TextLabel Name="DJDate" />
  <TextLabel Name="Date" />
  <XWGrid Name="grid" />
  <Button Name="btnOriginal" Text="查看原单按钮点击事件" />
</Form>
