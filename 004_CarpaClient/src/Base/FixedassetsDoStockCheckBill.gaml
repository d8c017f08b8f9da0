<Form>
  <Label Name="lblTitle" />
  <HiddenField Name="BillType" />
  <HiddenField Name="BillNumberId" />
  <HiddenField Name="CheckIndex" />
  <HiddenField Name="hdnGridReadOnly" />
  <HiddenField Name="PrintOrder" />
  <HiddenField Name="PrintDraft" />
  <HiddenField Name="UserConfig" />
  <HiddenField Name="State" />
  <VPanel Name="BillTop" />
  <DateEdit Name="BillDate" />
  <TextEdit Name="BillCode" />
  <XWSelectorEdit Name="Subsite" />
  <XWSelectorEdit Name="Employee" />
  <XWSelectorEdit Name="Department" />
  <TextEdit Name="entryCode" />
  <TextEdit Name="BillState" />
  <XWSelectorEdit Name="Explain" />
  <XWSelectorEdit Name="Comment" />
  <Button Name="__button1" Text="doImport" />
  <VPanel Name="pnlList" />
  <VPanel Name="customPanel" />
  <XWGrid Name="Grid">
    <DropDownColumn Name="__卍Grid卍dropDownColumn1" />
  </XWGrid>
  <XWPrintButton Name="btnPrint" />
  <ReportAction Name="__reportAction1" />
  <Button Name="btnQueryAtype" Text="doVaildata" />
  <CloseButton Name="btnClose" />
</Form>
