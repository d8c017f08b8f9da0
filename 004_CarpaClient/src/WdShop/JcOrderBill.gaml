<Form>
  <DateEdit Name="startdate" />
  <DateEdit Name="enddate" />
  <XWSelectorEdit Name="ptypeFullName" />
  <DropDownEdit Name="spglzt" />
  <DropDownEdit Name="sczt" />
  <DropDownEdit Name="sfdmf" />
  <DropDownEdit Name="dmzfzt" />
  <Button Name="btnQuery" Text="查询数据库" />
  <XWGrid Name="grid">
    <MultiSelectColumn Name="__卍grid卍multiSelectColumn1" />
  </XWGrid>
  <Button Name="__button1" Text="doShowBill" />
  <Button Name="__button2" Text="强制商品同步" />
  <Button Name="__button3" Text="预订单" />
  <Button Name="__button4" Text="预订单进行支付" />
</Form>
