<Form>
  <XWSelectorEdit Name="Employee" />
  <XWSelectorEdit Name="sPtype" />
  <PageControl Name="pControl" />
  <TabPage Name="Pricebuild" />
  <XWGrid Name="priceGrid">
    <DropDownColumn Name="__卍priceGrid卍dropDownColumn1" />
  </XWGrid>
  <TabPage Name="discountbuild" />
  <XWGrid Name="discountGrid">
    <DropDownColumn Name="__卍discountGrid卍dropDownColumn1" />
  </XWGrid>
  <TabPage Name="PriceBuybuild" />
  <XWGrid Name="priceBuyGrid">
    <DropDownColumn Name="__卍priceBuyGrid卍dropDownColumn1" />
  </XWGrid>
  <TabPage Name="discountBuybuild" />
  <XWGrid Name="discountBuyGrid">
    <DropDownColumn Name="__卍discountBuyGrid卍dropDownColumn1" />
  </XWGrid>
  <TabPage Name="discountEmporiumbuild" />
  <XWGrid Name="discountEmporiumGrid">
    <DropDownColumn Name="__卍discountEmporiumGrid卍dropDownColumn1" />
  </XWGrid>
  <Button Name="btnSave" Text="doSave" />
</Form>
