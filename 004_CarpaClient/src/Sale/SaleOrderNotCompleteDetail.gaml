<Form xmlns:cc="CarpaClient.Controls">
  <HiddenField Name="stypeid" DataField="stypeid" />
  <Label Name="startdate" DataField="startdate" />
  <Label Name="enddate" DataField="enddate" />
  <TextLabel Name="stype" DataField="stype" />
  <cc:RFGrid Name="grid">
    <Column DataField="vqty" />
    <Column DataField="factqty" />
  </cc:RFGrid>
  <Button Name="__button1" Text="重新设置查询条件后刷新本页" />
  <Button Name="__button2" Text="doShowGoodsStock" />
  <Button Name="orderToBillBtn" Text="订单转销售出库单" />
  <Button Name="btnDraftData" Text="doShowDraftData" />
</Form>
