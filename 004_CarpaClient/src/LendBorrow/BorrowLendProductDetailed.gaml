<Form xmlns:cc="CarpaClient.Controls">
  <Label Name="lblDate2" />
  <TextLabel Name="stype" DataField="stype" />
  <cc:RFGrid Name="grid">
    <Column DataField="stypeid" />
  </cc:RFGrid>
  <Button Name="__button1" Text="doGridPagerRefresh" />
  <Button Name="__button2" Text="doShowBill" />
</Form>
