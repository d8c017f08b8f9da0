<Form>
  <Label Name="Title" />
  <TextLabel Name="branch" DataField="branch" />
  <TextLabel Name="department" DataField="department" />
  <TextLabel Name="inidatetime" DataField="inidatetime" />
  <TextLabel Name="zjrange" DataField="zjrange" />
  <TextLabel Name="planstate" DataField="planstate" />
  <XWGrid Name="grid">
    <MultiSelectColumn Name="__卍grid卍multiSelectColumn1" />
  </XWGrid>
  <XWPrintButton Name="btnPrint" />
  <Button Name="__button1" Text="DoQuery" />
  <Button Name="__button2" Text="doViewCard" />
  <Button Name="__button3" Text="doViewBill" />
  <Button Name="__button4" Text="doViewVoucher" />
  <Button Name="__button5" Text="doZJ" />
</Form>
