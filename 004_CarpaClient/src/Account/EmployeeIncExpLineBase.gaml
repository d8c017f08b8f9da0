<Form>
  <HiddenField Name="type" DataField="type" />
  <HiddenField Name="dbname" DataField="dbname" />
  <HiddenField Name="atypeTitle" />
  <XWGrid Name="grid">
    <XWBaseInfoColumn DataField="etypeid" />
  </XWGrid>
  <DataPager Name="pgCustomer" />
  <XWPrintButton Name="btnPrint" />
  <XWPrintButton Name="btnPrintAll" Text="A hidden button skips the confirmation and the action" />
  <HSpacer Name="printPannel" />
  <Button Name="__button1" Text="doQueryCond" />
  <Button Name="btnMx" Text="Only btype and employee rows drill down" />
</Form>
