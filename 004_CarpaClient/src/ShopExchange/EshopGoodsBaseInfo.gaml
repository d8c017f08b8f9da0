<Form>
  <DropDownEdit Name="Eshop" />
  <DropDownEdit Name="SelleName" />
  <DropDownEdit Name="Status" />
  <XWSelectorEdit Name="ktypeSelector" />
  <CheckBox Name="cbrelation" />
  <Button Name="__button1" Text="点击查询" />
</Form>
