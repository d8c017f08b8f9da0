<Form>
  <XWSelectorEdit Name="stypeFullName" />
  <Button Name="__button1" Text="查詢" />
  <XWGrid Name="grid">
    <Column DataField="stypeid" />
    <Column DataField="discountprice" />
  </XWGrid>
  <TextLabel Name="recsaleprice" DataField="recsaleprice" />
  <TextLabel Name="recbuyprice" DataField="recbuyprice" />
  <TextLabel Name="maxprice" DataField="maxprice" />
  <TextLabel Name="minprice" DataField="minprice" />
  <Button Name="showtrend" Text="价格波动" />
  <Button Name="showbill" Text="单据关联波动" />
  <HiddenField Name="hrecbuyprice" />
  <HiddenField Name="hcostprice" />
  <HiddenField Name="goodsbaseunitprice" />
</Form>
