<Form>
  <HiddenField Name="ShowZero" />
  <HiddenField Name="FormatHInput" />
  <XWGrid Name="grid">
    <Column DataField="btypeid" />
    <Column DataField="etypeid" />
    <Column DataField="atypeid" />
  </XWGrid>
  <XWPrintButton Name="btnPrint" />
  <Button Name="btnConfig" Text="doInput" />
  <Button Name="btnShowZero" Text="doShowZero" />
  <Button Name="__button1" Text="doFormat" />
  <Button Name="__button2" Text="doShowBill" />
</Form>
