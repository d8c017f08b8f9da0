<Form xmlns:cc="CarpaClient.Controls">
  <cc:RFGrid Name="grid">
    <Column DataField="ncostprice" />
    <Column DataField="ncosttotal" />
    <Column DataField="nmaoli" />
    <Column DataField="yh" />
    <Column DataField="stypeid" />
  </cc:RFGrid>
  <HSpacer Name="printPannel" />
  <Button Name="__button1" Text="doGridPagerRefresh" />
  <Button Name="__button2" Text="doSort" />
  <Button Name="__button3" Text="doShowBill" />
  <Button Name="__button4" Text="doFilter" />
  <Button Name="ShowSerial" Text="doShowSerial" />
</Form>
