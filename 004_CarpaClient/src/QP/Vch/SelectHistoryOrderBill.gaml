<Form>
  <DropDownEdit Name="orderState" />
  <XWSelectorEdit Name="stypeFullName" />
  <Button Name="__button1" Text="查询函数" />
  <XWGrid Name="grid">
    <Column DataField="stypeid" />
    <Column DataField="discountprice" />
  </XWGrid>
  <Button Name="showbill" Text="doShowbill" />
</Form>
