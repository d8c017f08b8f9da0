<Form>
  <TextLabel Name="startdate" DataField="startdate" />
  <TextLabel Name="enddate" DataField="enddate" />
  <Label Name="pretext" />
  <Label Name="pretotal" />
  <XWGrid Name="grid">
    <Column DataField="add" />
    <Column DataField="reduce" />
    <Column DataField="ystotal" />
  </XWGrid>
  <Button Name="btnHiddenZero" Text="doHiddenZeroQty" />
  <Button Name="btnShowZero" Text="doShowZeroQty" />
  <Button Name="__button1" Text="doShowBill" />
</Form>
