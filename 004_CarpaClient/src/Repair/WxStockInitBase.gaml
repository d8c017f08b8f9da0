<Form>
  <HiddenField Name="parid" />
  <HiddenField Name="costing" />
  <XWSelectorEdit Name="ktype" DataField="ktype" />
  <XWGrid Name="grid" />
  <XWPrintButton Name="btnPrint" />
  <ReportAction Name="btnReportName" />
  <HSpacer Name="printPannel" />
  <XWPrevLayerButton Name="btnPre" />
  <XWNextLayerButton Name="btnNext" />
  <Button Name="modifyStart" Text="编辑商品期初" />
  <Button Name="__button1" Text="编辑序列号期初" />
  <Button Name="__button2" Text="维修品库存期初分布" />
  <Button Name="__button3" Text="引入查询条件" />
  <Button Name="btnImport" Text="引入数据" />
</Form>
