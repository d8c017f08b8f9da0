<Form>
  <Label Name="lblTitle" />
  <XWGrid Name="grid">
    <Column DataField="arlimit" />
    <Column DataField="limitartotal" />
  </XWGrid>
  <XWPrintButton Name="btnPrint" />
  <ReportAction Name="report" />
  <Button Name="__button1" Text="doSort" />
  <Button Name="__button2" Text="doConfig" />
  <Button Name="__button3" Text="doFilter" />
  <Button Name="__button4" Text="doShowFcDetail" />
  <Button Name="__button5" Text="doShowDetail" />
  <Button Name="__button6" Text="doShowStop" />
  <Button Name="__button7" Text="doShowBtypeDetail" />
</Form>
