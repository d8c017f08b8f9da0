<Form xmlns:cc="CarpaClient.Controls">
  <cc:RFGrid Name="grid" />
  <XWPrintButton Name="btnPrint" />
  <Button Name="__button1" Text="doSort" />
  <Button Name="__button2" Text="doShowBill" />
</Form>
