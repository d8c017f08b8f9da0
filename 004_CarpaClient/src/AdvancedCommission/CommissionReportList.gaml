<Form>
  <TextLabel Name="stypeid" DataField="stypeid" />
  <TextLabel Name="sfullname" DataField="sfullname" />
  <TextLabel Name="date" />
  <XWGrid Name="grid" />
  <HSpacer Name="printPannel" />
  <Button Name="__button1" Text="doInput" />
  <Button Name="btnJointBill" Text="Opens the commission bill query for the selected row" />
</Form>
