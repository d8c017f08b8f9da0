<Form>
  <Label Name="startdate" DataField="startdate" />
  <Label Name="enddate" DataField="enddate" />
  <Label Name="cfullname" DataField="cfullname" />
  <Label Name="artotal" DataField="artotal" />
  <Label Name="nartotal" DataField="nartotal" />
  <Label Name="aptotal" DataField="aptotal" />
  <Label Name="naptotal" DataField="naptotal" />
  <Label Name="pretotal" DataField="pretotal" />
  <Label Name="npretotal" DataField="npretotal" />
  <XWGrid Name="grid" />
  <Button Name="__button1" Text="doQuery" />
  <Button Name="btnHiddenZero" Text="隐藏零数量" />
  <Button Name="btnShowZero" Text="显示零数量" />
  <Button Name="__button2" Text="doShowBill" />
</Form>
