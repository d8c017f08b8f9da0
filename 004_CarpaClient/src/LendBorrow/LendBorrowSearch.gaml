<Form>
  <TextLabel Name="headnameStype" />
  <TextLabel Name="headnamePtype" />
  <TextLabel Name="stype" DataField="stype" />
  <XWGrid Name="Grid" />
  <XWPrintButton Name="btnPrint" />
  <HSpacer Name="printPannel" />
  <Button Name="btnStype" Text="由查询进来的查询按钮" />
  <Button Name="filter" Text="自由筛选" />
  <Button Name="querymode" Text="切换借贷模式" />
  <Button Name="lendborrowtype" Text="查看往来单位或商品统计明细" />
  <Button Name="doDisplayDetail" Text="查询往来单据" />
  <Button Name="goback" Text="查看往来单位-商品统计" />
</Form>
