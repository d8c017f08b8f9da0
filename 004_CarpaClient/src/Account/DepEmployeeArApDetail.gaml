<Form>
  <XWGrid Name="grid" />
  <XWPrintButton Name="btnPrint" />
  <Button Name="btnHiddenZero" Text="The buttons are swapped only in the refresh callback" />
  <Button Name="btnShowZero" Text="doShowZeroQty" />
  <Button Name="__button1" Text="doShowBill" />
  <Button Name="__button2" Text="doSort" />
</Form>
