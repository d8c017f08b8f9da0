<Form>
  <DateEdit Name="BeginDate" />
  <DateEdit Name="EndDate" />
  <XWSelectorEdit Name="BCtype2" DataField="BCtype2" />
  <XWSelectorEdit Name="BCtype" DataField="BCtype" />
  <XWSelectorEdit Name="Btype" />
  <XWSelectorEdit Name="Ktype2" />
  <XWSelectorEdit Name="Ktype" />
  <XWSelectorEdit Name="Etype" />
  <TextEdit Name="Number" />
  <XWSelectorEdit Name="Ptype" />
  <Button Name="btnSearch" Text="Form上查询按钮改变事件" />
  <PageControl Name="pcBill" />
  <XWGrid Name="gridndx">
    <CheckBoxColumn Name="__卍gridndx卍checkBoxColumn1" />
  </XWGrid>
  <XWGrid Name="griddetail">
    <CheckBoxColumn Name="__卍griddetail卍checkBoxColumn1" />
  </XWGrid>
  <Button Name="btnSelectAll" Text="全选事件" />
  <Button Name="btnClearAll" Text="清除事件" />
  <Button Name="btnConvertAll" Text="反选事件" />
  <HiddenField Name="OperateType" />
  <Button Name="btnLoad" Text="Form上确定按钮改变事件" />
  <Button Name="btnLoadAndDetail" Text="Form上确定按钮改变事件" />
  <Button Name="btnLine" Text="Form上确定按钮改变事件" />
  <XWPrintButton Name="SaleOrderReportBtn" />
  <ReportAction Name="SaleOrderReport" />
  <CloseButton Name="__closeButton1" Text="Form上取消按钮改变事件" />
</Form>
