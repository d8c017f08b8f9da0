<Form xmlns:cc="CarpaClient.Controls">
  <Label Name="lblData" />
  <cc:RFGrid Name="grid">
    <Column DataField="costtotal" />
  </cc:RFGrid>
  <Button Name="btnHiddenZero" Text="doHiddenZeroQty" />
  <Button Name="btnShowZero" Text="doShowZeroQty" />
</Form>
