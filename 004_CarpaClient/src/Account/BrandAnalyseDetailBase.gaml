<Form xmlns:cc="CarpaClient.Controls">
  <HiddenField Name="sorttype" />
  <cc:RFGrid Name="grid">
    <Column DataField="totalmoney" />
  </cc:RFGrid>
  <XWPrintButton Name="btnPrint" />
  <HSpacer Name="printPannel" />
  <Button Name="__button1" Text="显示单据" />
</Form>
