<Form>
  <HiddenField Name="etypeid" DataField="etypeid" />
  <XWGrid Name="grid" />
  <XWPrintButton Name="btnPrint" />
  <HSpacer Name="printPannel" />
  <Button Name="__button1" Text="doLiftSub" />
  <Button Name="__button2" Text="doShowDetail" />
</Form>
