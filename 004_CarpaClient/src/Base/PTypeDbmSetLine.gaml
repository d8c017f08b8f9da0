<Form>
  <HiddenField Name="btypeid" DataField="btypeid" />
  <HiddenField Name="mqx" />
  <XWSelectorEdit Name="btypeFullName" />
  <XWGrid Name="grid" />
  <HSpacer Name="printPannel" />
  <Button Name="__button1" Text="查找" />
  <Button Name="btnModify" Text="编辑" />
  <Button Name="__button2" Text="复制" />
  <Button Name="__button3" Text="删除" />
</Form>
