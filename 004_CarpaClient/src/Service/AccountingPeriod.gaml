<Form>
  <HiddenField Name="selfcid" DataField="selfcid" />
  <HiddenField Name="selfcidfullname" />
  <HiddenField Name="SFyear" />
  <HiddenField Name="SFPeriod" />
  <HiddenField Name="isFirstPeriod" />
  <HiddenField Name="IsSelfvVerify" />
  <HiddenField Name="Initialled" />
  <HiddenField Name="hdStypeID" />
  <HiddenField Name="hdStypeFullName" />
  <TextLabel Name="accountperiodtime" />
  <XWSelectorEdit Name="stype" />
  <DropDownEdit Name="currency" />
  <DropDownEdit Name="isShowType" />
  <XWGrid Name="grid" />
  <HPanel Name="BtnPannel" />
  <XWPrintButton Name="btnPrint" />
  <ReportAction Name="btnreportAction" />
  <HSpacer Name="printPannel" />
  <Button Name="btnbalance" Text="试算平衡" />
  <Button Name="btnSave" Text="只保存没有子科目的行" />
  <Button Name="btnCGImport" Text="往来款、存货、固定资产三个引入按钮" />
  <Button Name="btnStockImport" Text="往来款、存货、固定资产三个引入按钮" />
  <Button Name="btnAssetsImport" Text="往来款、存货、固定资产三个引入按钮" />
  <Button Name="btnBatchInsert" Text="批量新增" />
  <Button Name="btnUseTop" Text="启用向导" />
  <Button Name="btnImport" Text="引入数据" />
</Form>
