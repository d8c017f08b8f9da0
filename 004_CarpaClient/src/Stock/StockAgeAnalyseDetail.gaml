<Form>
  <TextLabel Name="stocklb" />
  <XWGrid Name="grid">
    <Column DataField="total" />
  </XWGrid>
  <XWPrintButton Name="btnPrint" />
  <HSpacer Name="printPannel" />
  <Button Name="__button1" Text="doShowBill" />
</Form>
