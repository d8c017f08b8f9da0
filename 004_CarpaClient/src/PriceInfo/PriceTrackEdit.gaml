<Form>
  <HiddenField Name="mode" />
  <HiddenField Name="sptypeid" />
  <HiddenField Name="sbtypeid" />
  <HiddenField Name="lx" DataField="lx" />
  <HiddenField Name="btypeall" />
  <HPanel Name="StypePanel" />
  <XWSelectorEdit Name="stypeFullName" />
  <XWSelectorEdit Name="btypeFullName" />
  <XWSelectorEdit Name="ptypeFullName" />
  <SelectorEdit Name="Unit" />
  <DropDownEdit Name="accurrency" />
  <NumberEdit Name="price" />
  <NumberEdit Name="discountrate" DataField="discountrate" />
  <NumberEdit Name="discountprice" />
  <NumberEdit Name="tax" />
  <NumberEdit Name="taxprice" />
  <Button Name="__button1" Text="保存数据" />
</Form>
