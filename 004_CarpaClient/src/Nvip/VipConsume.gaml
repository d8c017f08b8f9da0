<Form>
  <CheckBox Name="ChooseAll" Text="选择所有值" />
  <XWGrid Name="grid">
    <MultiSelectColumn Name="__卍grid卍multiSelectColumn1" />
  </XWGrid>
  <XWPrintButton Name="btnPrint" />
  <HSpacer Name="printPannel" />
  <Button Name="__button1" Text="doSearch" />
  <Button Name="__button2" Text="doFilter" />
  <Button Name="__button3" Text="消费明细" />
  <Button Name="__button4" Text="消费新单据" />
  <Button Name="__button5" Text="积分新单" />
  <Button Name="jfql" Text="积分清零" />
</Form>
