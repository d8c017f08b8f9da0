<Form>
  <HiddenField Name="ktypeid" DataField="ktypeid" />
  <HiddenField Name="inicanmodify" />
  <Label Name="Phstock" />
  <TextLabel Name="typePath" />
  <XWGrid Name="grid" />
  <ReportAction Name="PrintObject" />
  <HSpacer Name="printPannel" />
  <XWPrevLayerButton Name="btnPre" />
  <XWNextLayerButton Name="btnNext" />
  <Button Name="BtnEdit" Text="编辑商品期初" />
  <Button Name="btnSerial" Text="编辑序列号期初" />
  <Button Name="__button1" Text="库存分布查询" />
  <Button Name="showLine" Text="doShowLine" />
  <Button Name="queryCond" Text="引入查询条件" />
  <Button Name="btnImport" Text="引入数据" />
  <Button Name="btnImportMoney" Text="doImportMoney" />
</Form>
