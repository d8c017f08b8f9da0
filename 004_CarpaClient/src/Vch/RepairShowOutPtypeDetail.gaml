<Form>
  <HiddenField Name="BillType" />
  <DateEdit Name="BillDate" />
  <TextEdit Name="BillCode" />
  <TextEdit Name="Etype" />
  <TextEdit Name="Btype" DataField="Btype" />
  <TextEdit Name="Subsite" DataField="Subsite" />
  <TextEdit Name="Dtype" />
  <TextEdit Name="Stock" DataField="Stock" />
  <TextEdit Name="LinkMan" />
  <TextEdit Name="LinkTel" />
  <TextEdit Name="LinkAddr" />
  <TextEdit Name="Explain" />
  <TextEdit Name="Comment" />
  <XWGrid Name="grid">
    <XWSelectorColumn Name="__卍grid卍xWSelectorColumn1" />
    <XWSelectorColumn Name="__卍grid卍xWSelectorColumn2" />
    <XWNumberColumn Name="__卍grid卍xWNumberColumn1" />
    <XWNumberColumn Name="__卍grid卍xWNumberColumn2" />
    <XWNumberColumn Name="__卍grid卍xWNumberColumn3" />
  </XWGrid>
  <XWPrintButton Name="btnPrint" />
  <ReportAction Name="acReport" />
  <DropDownEdit Name="SerialPrintNum" DataField="SerialPrintNum" />
  <CloseButton Name="btnClose" />
</Form>
