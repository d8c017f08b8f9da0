<Form>
  <Label Name="Date" />
  <HPanel Name="StypePanal" />
  <TextLabel Name="sfullname" DataField="sfullname" />
  <XWGrid Name="grid" />
  <Button Name="__button1" Text="doQuery" />
  <Button Name="btnOriginal" Text="doShowBill" />
</Form>
