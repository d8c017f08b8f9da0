<Form>
  <XWGrid Name="grid">
    <Column DataField="stypeid" />
  </XWGrid>
  <XWPrintButton Name="btnPrint" />
  <HSpacer Name="printPannel" />
  <Button Name="__button1" Text="doInput" />
  <Button Name="__button2" Text="doTrace" />
  <Button Name="__button3" Text="doFilter" />
  <Button Name="__button4" Text="doModify" />
  <Button Name="__button5" Text="doDelSerial" />
</Form>
