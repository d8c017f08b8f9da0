<Form>
  <DropDownEdit Name="Eshop" />
  <DropDownEdit Name="SelleName" />
  <DropDownEdit Name="Status" />
  <XWSelectorEdit Name="ktypeSelector" />
  <Button Name="__button1" Text="查询" />
  <CheckBox Name="cbrelation" />
  <XWGrid Name="grid" />
  <Button Name="btnpre" Text="doPre" />
  <Button Name="__button2" Text="商品库存更新" />
  <DropDownEdit Name="__dropDownEdit1" />
  <NumberEdit Name="count" />
  <Button Name="__button3" Text="doOtherConfig" />
</Form>
