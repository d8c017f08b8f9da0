<Form>
  <HPanel Name="HPanel" />
  <Label Name="queryLB" />
  <XWGrid Name="grid">
    <MultiSelectColumn Name="__卍grid卍multiSelectColumn1" />
    <XWNumberColumn Name="__卍grid卍xWNumberColumn1" />
  </XWGrid>
  <XWPrintButton Name="btnPrint" />
  <HSpacer Name="printPannel" />
  <Button Name="__button1" Text="doShowInput" />
  <Button Name="__button2" Text="doGenBill" />
  <Button Name="__button3" Text="doRepHint" />
  <Button Name="btnSjbhlExpress" Text="doCaculateSjbhl" />
</Form>
