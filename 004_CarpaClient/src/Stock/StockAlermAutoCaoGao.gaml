<Form>
  <HiddenField Name="kname" />
  <HiddenField Name="ktypeid" DataField="ktypeid" />
  <HiddenField Name="ntype" DataField="ntype" />
  <XWGrid Name="grid" />
  <XWPrintButton Name="btnPrint" />
  <ReportAction Name="report" />
  <HSpacer Name="printPannel" />
  <Button Name="__button1" Text="单据刷新" />
  <Button Name="__button2" Text="查看选中的仓库" />
  <Button Name="__button3" Text="调用商品类型过滤器对表格数据进行过滤" />
  <Button Name="showAutoCaoGao" Text="自动录草稿" />
</Form>
