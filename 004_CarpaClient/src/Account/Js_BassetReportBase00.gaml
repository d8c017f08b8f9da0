<Form>
  <HPanel Name="stypePanel" />
  <TextLabel Name="stypename" />
  <XWGrid Name="grid">
    <Column DataField="total" />
    <Column DataField="total1" />
  </XWGrid>
  <XWPrintButton Name="btnPrint" />
  <HSpacer Name="printPannel" />
  <Button Name="serachbtn" Text="doStypeSelect" />
  <Button Name="btnToggleZero" Text="ToggleZeroClick" />
  <ReportAction Name="__reportAction1" />
</Form>
