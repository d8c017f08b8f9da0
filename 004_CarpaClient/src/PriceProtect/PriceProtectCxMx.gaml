<Form>
  <TextLabel Name="stype" DataField="stype" />
  <XWGrid Name="grid">
    <Column DataField="stypeid" />
  </XWGrid>
  <DropDownEdit Name="dw" />
  <Button Name="__button1" Text="doShowBill" />
</Form>
