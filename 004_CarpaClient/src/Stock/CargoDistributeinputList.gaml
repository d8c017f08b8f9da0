<Form>
  <DropDownEdit Name="unit" />
  <XWGrid Name="grid" />
  <DataPager Name="pgCustomer" />
  <XWPrintButton Name="btnPrint" />
  <XWPrintButton Name="btnPrintAll" Text="全部报表打印在执行前进行提示" />
  <HSpacer Name="printPannel" />
  <Button Name="Selbtn" Text="货位分布编辑" />
  <XWPrevLayerButton Name="btnPre" />
  <XWNextLayerButton Name="btnNext" />
  <Button Name="__button1" Text="每一行的明细" />
  <Button Name="__button2" Text="doQuery" />
</Form>
