<Form>
  <HiddenField Name="type" DataField="type" />
  <TextLabel Name="sfullname" DataField="sfullname" />
  <Label Name="cxrq" />
  <XWGrid Name="grid" />
  <XWPrintButton Name="btnPrint" />
  <HSpacer Name="printPannel" />
  <Button Name="btnConfig" Text="查询按钮的点击事件" />
  <Button Name="btnMx" Text="双击数据行打开对应原始单据" />
  <Button Name="btnLine" Text="双击数据行打开对应单据查看单据明细" />
</Form>
