<Form>
  <HiddenField Name="BillType" />
  <HiddenField Name="BillNumberId" />
  <DateEdit Name="BillDate" />
  <TextEdit Name="BillCode" />
  <XWSelectorEdit Name="Subsite" />
  <DropDownEdit Name="ChangeReason" />
  <XWSelectorEdit Name="Employee" />
  <XWSelectorEdit Name="Department" />
  <DropDownEdit Name="Currency" />
  <NumberEdit Name="ExchangeRate" />
  <XWSelectorEdit Name="Card" />
  <TextEdit Name="CardName" />
  <TextEdit Name="AddFunc" />
  <XWSelectorEdit Name="Denominated" />
  <VPanel Name="customPanel" />
  <VPanel Name="ForenginMoney" />
  <TextEdit Name="Forenginvalue" />
  <TextEdit Name="RzvalueW" />
  <TextEdit Name="JvalueW" />
  <TextEdit Name="YvalueW" />
  <TextEdit Name="LjvalueW" />
  <TextEdit Name="JzvalueW" />
  <TextEdit Name="YjvalueW" />
  <NumberEdit Name="ForeginV" />
  <NumberEdit Name="LjvalueHW" />
  <NumberEdit Name="JzvalueHW" />
  <TextEdit Name="YjvalueHW" />
  <TextEdit Name="ForValue" />
  <TextEdit Name="ImpValue" />
  <TextEdit Name="hlvalueCW" />
  <TextEdit Name="JzvalueCW" />
  <VPanel Name="ImportMoney" />
  <TextEdit Name="Rzvalue" />
  <TextEdit Name="Jvalue" />
  <TextEdit Name="Yvalue" />
  <TextEdit Name="Ljvalue" />
  <TextEdit Name="Jzvalue" />
  <TextEdit Name="Yjvalue" />
  <NumberEdit Name="LjvalueH" />
  <NumberEdit Name="JzvalueH" />
  <TextEdit Name="YjvalueH" />
  <TextEdit Name="LjvalueC" />
  <TextEdit Name="JzvalueC" />
  <XWPrintButton Name="btnPrintF" />
  <ReportAction Name="kpfReport" />
  <Button Name="CkcardF" Text="Each returned row replaces the page parameters" />
  <Button Name="LoadDraftF" Text="indraft" />
  <Button Name="VaildataDraftF" Text="Saves as a draft" />
  <Button Name="VaildataSaveF" Text="CompleteSave" />
</Form>
