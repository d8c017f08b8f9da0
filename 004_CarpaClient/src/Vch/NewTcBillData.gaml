<Form>
  <HiddenField Name="BillType" />
  <HiddenField Name="BillNumberId" />
  <HiddenField Name="PostTime" />
  <VPanel Name="BillHeader" />
  <TextEdit Name="TcFunction" />
  <TextEdit Name="BillCode" />
  <XWSelectorEdit Name="Subsite" />
  <DateEdit Name="BillDate" />
  <DateEdit Name="StartDate" />
  <DateEdit Name="EndDate" />
  <XWSelectorEdit Name="Explain" />
  <XWSelectorEdit Name="Comment" />
  <XWGrid Name="Grid">
    <Column DataField="deleted" />
  </XWGrid>
  <HPanel Name="BillUp" />
  <Button Name="auditBill" Text="审核按钮" />
  <Button Name="auditBillProcess" Text="流程跟踪" />
  <XWPrintButton Name="btnPrint" />
  <ReportAction Name="acReport" />
  <Button Name="NewBill" Text="查询提成单" />
  <Button Name="VaildataDraft" Text="保存草稿" />
  <Button Name="DeleteBill" Text="审核" />
  <Button Name="CheckVocher" Text="查看凭证" />
  <Button Name="RevPass" Text="反过账" />
  <CloseButton Name="btnClose" />
</Form>
