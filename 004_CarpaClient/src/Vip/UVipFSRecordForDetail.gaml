<Form>
  <XWSelectorEdit Name="vipcardno" />
  <Button Name="btnLoad" Text="Reads a physical card and maps its code to a card number" />
  <Button Name="__button1" Text="统计" />
  <XWGrid Name="grid">
    <Column DataField="qty" />
    <Column DataField="bargaintotal" />
  </XWGrid>
  <Button Name="btnShowBill" Text="btnShowBillClick" />
</Form>
