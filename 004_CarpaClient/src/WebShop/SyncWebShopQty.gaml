<Form>
  <Label Name="lab" />
  <DropDownEdit Name="WebShop" />
  <DropDownEdit Name="SalerCategory" />
  <DropDownEdit Name="PtypeStatus" />
  <TextEdit Name="PtypeCode" />
  <XWSelectorEdit Name="Ktype" />
  <Button Name="Search" Text="查询" />
  <XWGrid Name="Grid" />
  <Label Name="lab1" />
  <CheckBox Name="issynzero" />
  <NumberEdit Name="addqty" />
  <Button Name="SynQty" Text="同步数量" />
</Form>
