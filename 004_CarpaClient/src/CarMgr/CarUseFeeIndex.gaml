<Form xmlns:cc="CarpaClient.Controls">
  <HiddenField Name="BillType" />
  <HiddenField Name="DefaultQty" />
  <HiddenField Name="BillNumberId" />
  <HiddenField Name="CheckIndex" />
  <HiddenField Name="hdnGridReadOnly" />
  <HiddenField Name="hdnMngSerial" />
  <HiddenField Name="Costing" />
  <HiddenField Name="PrintOrder" />
  <HiddenField Name="PrintDraft" />
  <HiddenField Name="UserConfig" />
  <TextLabel Name="Checke" />
  <XWMenuButton Name="BillAssistant" />
  <PopupMenu Name="pmDropDown" />
  <MenuItem Name="ShowHeadDetail" Text="显示表头详细信息" />
  <MenuItem Name="btnUpFile" Text="弹出上传的附件的界面" />
  <MenuItem Name="btnPrintRecord" Text="dobtnPrintRecord" />
  <MenuItem Name="btnAddPrintCount" Text="增加打印次数" />
  <MenuItem Name="btnSendMessage" Text="办理消息" />
  <DateEdit Name="BillDate" />
  <TextEdit Name="BillCode" />
  <XWSelectorEdit Name="Employee" />
  <XWSelectorEdit Name="Subsite" />
  <XWSelectorEdit Name="Department" />
  <SelectorEdit Name="edPlatenumber" />
  <XWSelectorEdit Name="Explain" />
  <XWSelectorEdit Name="Comment" />
  <cc:FXGrid Name="Grid">
    <SelectorColumn Name="__卍Grid卍selectorColumn1" />
    <RowDeleteColumn Name="__卍Grid卍rowDeleteColumn1" />
  </cc:FXGrid>
  <XWPrintButton Name="btnPrint" />
  <ReportAction Name="acReport" />
  <Button Name="LoadDraft" Text="加载草稿" />
  <Button Name="VaildataDraft" Text="保存单据" />
  <CloseButton Name="btnClose" />
</Form>
