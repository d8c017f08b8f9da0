<Form>
  <HPanel Name="hpBillTitle" />
  <Label Name="BillTitle" />
  <VPanel Name="hpMenu1" />
  <DateEdit Name="BillDate" />
  <ButtonEdit Name="Number" />
  <XWSelectorEdit Name="Etype" />
  <XWSelectorEdit Name="Btype" />
  <TextEdit Name="Comment" />
  <HPanel Name="hpMenu2" />
  <NumberEdit Name="CanBackTotal" />
  <NumberEdit Name="ChangeTotal" />
  <NumberEdit Name="TotalafterChange" />
  <NumberEdit Name="EffectiveDays" />
  <XWGrid Name="Grid">
    <XWSelectorColumn Name="__卍Grid卍xWSelectorColumn1" />
    <XWSelectorColumn Name="__卍Grid卍xWSelectorColumn2" />
    <XWNumberColumn Name="__卍Grid卍xWNumberColumn1" />
    <Column DataField="fullname" />
    <Column DataField="usercode" />
  </XWGrid>
  <Button Name="btnSave" Text="保存按钮操作" />
  <Button Name="btnSaveAndAudit" Text="保存并审核按钮操作" />
  <Button Name="btnSendMessage" Text="功能" />
  <XWPrintButton Name="btnPrint" />
  <ReportAction Name="PrintObject" />
  <CloseButton Name="btnClose" />
</Form>
