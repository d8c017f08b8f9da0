<Form xmlns:cc="CarpaClient.Controls">
  <HPanel Name="HPanel" />
  <Label Name="startdate" DataField="startdate" />
  <Label Name="enddate" DataField="enddate" />
  <TextLabel Name="stype" DataField="stype" />
  <cc:RFGrid Name="grid">
    <MultiSelectColumn Name="__卍grid卍multiSelectColumn1" />
    <Column DataField="stypeid" />
    <Column DataField="saleprice" />
    <Column DataField="saletotal" />
    <Column DataField="discountprice" />
    <Column DataField="total" />
    <Column DataField="taxprice" />
    <Column DataField="taxtotal" />
  </cc:RFGrid>
  <Button Name="__button1" Text="刷新采购界面" />
  <Button Name="btnauto" Text="自动比价" />
  <Button Name="btnmanul" Text="手工比价" />
  <Button Name="btnproduce" Text="生成订单" />
  <Button Name="btnclear" Text="清空比价" />
</Form>
