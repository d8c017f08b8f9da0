<Form>
  <HiddenField Name="ToggleZero" />
  <HiddenField Name="FormatHInput" />
  <XWGrid Name="grid">
    <Column DataField="stypeid" />
    <Column DataField="btypeid" />
    <Column DataField="etypeid" />
    <Column DataField="atypeid" />
  </XWGrid>
  <XWPrintButton Name="btnPrint" />
  <Button Name="btnConfig" Text="doInput" />
  <Button Name="__button1" Text="doSort" />
  <Button Name="__button2" Text="doFormat" />
  <Button Name="btnToggleZero" Text="ToggleReport" />
  <Button Name="__button3" Text="doShowBill" />
</Form>
