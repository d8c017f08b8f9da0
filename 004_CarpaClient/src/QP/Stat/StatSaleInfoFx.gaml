<Form>
  <HiddenField Name="ntype" DataField="ntype" />
  <Label Name="repLabel" />
  <TextLabel Name="sfullname" DataField="sfullname" />
  <XWGrid Name="grid">
    <Column DataField="xscb" />
    <Column DataField="thcb" />
    <Column DataField="srcb" />
    <Column DataField="xsml" />
    <Column DataField="zgcb" />
    <Column DataField="lsthcb" />
  </XWGrid>
  <XWPrintButton Name="btnPrint" />
  <ReportAction Name="printGrid" />
  <Button Name="__button1" Text="doInput" />
  <Button Name="__button2" Text="doShowChart" />
</Form>
