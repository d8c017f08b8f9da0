<Form>
  <Label Name="BillTitle" DataField="BillTitle" />
  <Label Name="labBillState" />
  <HiddenField Name="VchCode" />
  <HiddenField Name="IsNewNumber" />
  <Button Name="btnShowBaseInfo" Text="OnShowBaseInfo" />
  <Button Name="btnPreBill" Text="OnLoadBillFromBtn" />
  <Button Name="btnNexBill" Text="OnLoadBillFromBtn" />
  <VPanel Name="vpHead" />
  <VPanel Name="vpHead1" />
  <HPanel Name="hpHead1" />
  <DateEdit Name="BillDate" />
  <ButtonEdit Name="Number" />
  <DropDownEdit Name="PHID" />
  <VPanel Name="vpHead2" />
  <HPanel Name="hpHead2" />
  <XWSelectorEdit Name="BCtype" />
  <XWSelectorEdit Name="Etype" />
  <XWSelectorEdit Name="Dtype" />
  <XWSelectorEdit Name="Btype" />
  <XWSelectorEdit Name="outBtype" />
  <XWSelectorEdit Name="inBtype" />
  <VPanel Name="vpHead3" />
  <HPanel Name="hpHead3" />
  <TextEdit Name="Summary" />
  <TextEdit Name="Comment" />
  <PageControl Name="pgBody" />
  <TabPage Name="tabpage1" />
  <XWGrid Name="Grid" />
  <TabPage Name="tabpage2" />
  <XWGrid Name="GridEx" />
  <XWGrid Name="Grid2" />
  <HPanel Name="hpMenu0" />
  <Label Name="YSYFTotal" />
  <Label Name="BYSYFTotal" />
  <Label Name="LJYSYFTotal" />
  <HPanel Name="hpMenu1" />
  <NumberEdit Name="Preferential" />
  <NumberEdit Name="Cash" />
  <XWSelectorEdit Name="Bank" />
  <NumberEdit Name="BankTotal" />
  <NumberEdit Name="Ticket" />
  <HPanel Name="hpMenu2" />
  <HPanel Name="hpMenu20" />
  <HPanel Name="hpMenu21" />
  <Button Name="btnSaveDraft" Text="OnBillSave" />
  <HPanel Name="hpMenu22" />
  <Button Name="btnSaveStore" Text="OnBillSave" />
  <HPanel Name="hpMenu29" />
  <Button Name="btnAccountSubject" Text="OnAccountSubject" />
  <Button Name="btnSendMessage" Text="系统消息" />
  <Button Name="btnPrint" Text="OnPrintClick" />
  <XWPrintButton Name="btnPrintHidden" />
  <ReportAction Name="PrintObject" />
  <CloseButton Name="btnClose" />
</Form>
