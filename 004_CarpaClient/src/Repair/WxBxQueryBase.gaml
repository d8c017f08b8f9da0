<Form>
  <Label Name="queryDate" />
  <XWGrid Name="grid">
    <Column DataField="stypeid" />
    <Column DataField="wxmaori" />
  </XWGrid>
  <XWPrintButton Name="btnPrint" />
  <Button Name="__button1" Text="Asks for a date range in a modal input form" />
  <Button Name="person" Text="Reassigns the technician for up to 150 selected rows" />
  <Button Name="gotoBtn" Text="doGoto" />
  <Button Name="visit" Text="Records a follow-up visit" />
  <Button Name="bill" Text="doBill" />
</Form>
