<Form>
  <HiddenField Name="sbillname" />
  <HiddenField Name="billname" />
  <HiddenField Name="BillTypeids" />
  <Label Name="repLabel" />
  <Label Name="accurrency" />
  <XWGrid Name="grid" />
  <Button Name="__button1" Text="查询按钮的点击事件" />
  <Button Name="__button2" Text="显示配置" />
  <Button Name="__button3" Text="doShowConfig" />
  <Button Name="__button4" Text="双击数据行打开对应原始单据" />
  <Button Name="__button5" Text="双击数据行打开对应单据查看单据明细" />
</Form>
