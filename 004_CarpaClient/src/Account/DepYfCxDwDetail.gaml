<Form>
  <XWGrid Name="grid" />
  <Button Name="btnHiddenZero" Text="doHiddenZeroQty" />
  <Button Name="btnShowZero" Text="doShowZeroQty" />
  <Button Name="__button1" Text="doShowBill" />
  <Button Name="__button2" Text="doSort" />
</Form>
