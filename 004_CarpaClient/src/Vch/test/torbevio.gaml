<Form>
  <HiddenField Name="BillType" />
  <HiddenField Name="BillNumberId" />
  <HiddenField Name="CheckIndex" />
  <HiddenField Name="hdnGridReadOnly" />
  <HiddenField Name="PrintOrder" />
  <HiddenField Name="PrintDraft" />
  <HiddenField Name="UserConfig" />
  <HiddenField Name="BaLanceDetails" />
  <HiddenField Name="IfBalance" />
  <TextLabel Name="Checke" />
  <TextLabel Name="Checker" />
  <DateEdit Name="BillDate" />
  <TextEdit Name="BillCode" />
  <XWSelectorEdit Name="Employee" />
  <XWSelectorEdit Name="Subsite" />
  <XWSelectorEdit Name="Department" />
  <XWSelectorEdit Name="Btype" />
  <XWSelectorEdit Name="Explain" />
  <XWSelectorEdit Name="Comment" />
  <Button Name="ShowHeadDetail" Text="显示表头详细信息" />
  <Button Name="TestButton" Text="doLoadDetails" />
  <XWGrid Name="Grid">
    <XWNumberColumn Name="__卍Grid卍xWNumberColumn1" />
    <XWNumberColumn Name="__卍Grid卍xWNumberColumn2" />
    <XWNumberColumn Name="__卍Grid卍xWNumberColumn3" />
  </XWGrid>
  <DropDownEdit Name="UserCodeOrFullName" />
  <TextEdit Name="QueryFilter" />
  <Button Name="QueryPtype" Text="多选" />
  <Button Name="auditBill" Text="审核单据" />
  <Button Name="btnSendMessage" Text="办理消息" />
  <XWPrintButton Name="btnPrint" />
  <ReportAction Name="acReport" />
  <Button Name="auditBillProcess" Text="单据审批流程" />
  <Button Name="LoadAuditBill" Text="加载审批单据" />
  <Button Name="LoadDraft" Text="加载草稿" />
  <Button Name="VaildataDraft" Text="保存单据" />
  <Button Name="VaildataSave" Text="保存单据" />
  <Button Name="btnQueryAtype" Text="查看会计凭证" />
  <CloseButton Name="btnClose" />
</Form>
