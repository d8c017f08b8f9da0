<Form>
  <HiddenField Name="parid" />
  <HiddenField Name="ktypeid" DataField="ktypeid" />
  <HiddenField Name="costing" DataField="costing" />
  <HiddenField Name="inicanmodify" />
  <HiddenField Name="editStartEnabled" />
  <Label Name="repName" />
  <TextLabel Name="typePath" />
  <XWGrid Name="grid" />
  <ReportAction Name="PrintObject" />
  <HSpacer Name="printPannel" />
  <XWPrevLayerButton Name="btnPre" />
  <XWNextLayerButton Name="btnNext" />
  <Button Name="BtnEdit" Text="编辑商品期初" />
  <Button Name="btnSerial" Text="编辑序列号期初" />
  <Button Name="__button1" Text="库存分布查询" />
  <Button Name="btnExportSaveAccount" Text="更新科目存货期初" />
  <Button Name="showLine" Text="doShowLine" />
  <Button Name="queryCond" Text="引入查询条件" />
  <Button Name="__button2" Text="期初录入提示" />
  <Button Name="btnImport" Text="引入数据" />
</Form>
