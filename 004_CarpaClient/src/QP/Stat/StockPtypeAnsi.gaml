<Form>
  <HiddenField Name="Displaystop" />
  <HPanel Name="HPanel" />
  <Label Name="queryTip" />
  <XWGrid Name="grid">
    <MultiSelectColumn Name="__卍grid卍multiSelectColumn1" />
  </XWGrid>
  <XWPrintButton Name="btnPrint" />
  <HSpacer Name="printPannel" />
  <Button Name="__button1" Text="doInput" />
  <Button Name="__button2" Text="自动建单" />
  <Button Name="__button3" Text="doShowHint" />
  <Button Name="btnstop" Text="btnstopClick" />
</Form>
