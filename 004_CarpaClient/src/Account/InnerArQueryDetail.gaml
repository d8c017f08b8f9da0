<Form>
  <Label Name="startdate" DataField="startdate" />
  <Label Name="enddate" DataField="enddate" />
  <TextLabel Name="stype" DataField="stype" />
  <TextLabel Name="dfstype" />
  <Label Name="pretext" />
  <Label Name="pretotal" />
  <XWGrid Name="grid" />
  <Button Name="btnHiddenZero" Text="doHiddenZeroQty" />
  <Button Name="btnShowZero" Text="doShowZeroQty" />
  <Button Name="__button1" Text="doShowBill" />
</Form>
