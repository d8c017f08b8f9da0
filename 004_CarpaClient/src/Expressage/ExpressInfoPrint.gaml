<Form>
  <HiddenField Name="vchcode" />
  <HiddenField Name="ordercode" DataField="ordercode" />
  <HiddenField Name="billguid" />
  <XWPrintButton Name="btnPrintHidden" />
  <ReportAction Name="PrintObject" />
  <Button Name="printBtn" Text='printType "0" uses the built-in print object' />
  <Button Name="designBtn" Text="OnDesign" />
  <Button Name="wlSave" Text="CheckError runs first" />
  <Label Name="kdbird" />
  <TextEdit Name="jAddress" />
  <TextEdit Name="jPhone" />
  <TextEdit Name="jTel" />
  <TextEdit Name="sPhone" />
  <TextEdit Name="sTel" />
  <TextEdit Name="logisticCode" />
  <DropDownEdit Name="wlType" />
  <DateEdit Name="startDate" />
  <TimeEdit Name="startDateTime" />
  <DateEdit Name="endDate" />
  <TimeEdit Name="endDateTime" />
  <DropDownEdit Name="printType" />
  <TextEdit Name="TemplateSize" />
</Form>
