<Form>
  <HiddenField Name="stypeisuse" />
  <HiddenField Name="sfperiod" DataField="sfperiod" />
  <HiddenField Name="oldStype" />
  <HiddenField Name="oldBuid" />
  <HiddenField Name="oldCid" />
  <XWSelectorEdit Name="stype" DataField="stype" />
  <TextEdit Name="fperiod" />
  <DropDownEdit Name="buid" DataField="buid" />
  <DropDownEdit Name="cid" DataField="cid" />
  <TextEdit Name="actotal" />
  <XWGrid Name="grid">
    <XWNumberColumn Name="__卍grid卍xWNumberColumn1" />
  </XWGrid>
  <XWPrintButton Name="btnPrint" />
  <ReportAction Name="acReport" />
  <Button Name="btnSave" Text="保存动作函数" />
  <Button Name="btnModify" Text="修改动作函数" />
  <Button Name="btnBankTransit" Text="银行未达账" />
  <Button Name="btnBussTransit" Text="银行未达账" />
  <Button Name="totalchange" Text="手工调整单" />
  <Button Name="btnCheck" Text="跟总账进行平衡检查" />
  <Button Name="btnImportBalance" Text="在总账里导入科目" />
  <Button Name="btnImportBankData" Text="引入银行存款数据" />
</Form>
