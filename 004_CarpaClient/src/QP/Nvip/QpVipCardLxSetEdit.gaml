<Form>
  <HiddenField Name="vipcardtypeid" />
  <TextEdit Name="typename" />
  <DropDownEdit Name="discounttype" />
  <NumberEdit Name="repairitemsdiscount" DataField="repairitemsdiscount" />
  <NumberEdit Name="carwashprice" />
  <CheckBox Name="ifjf" />
  <TextEdit Name="comment" />
  <PageControl Name="PageControl" />
  <TabPage Name="GridServiceLimtPage" />
  <XWGrid Name="GridServiceLimt">
    <XWSelectorColumn Name="__卍GridServiceLimt卍xWSelectorColumn1" />
    <XWSelectorColumn Name="__卍GridServiceLimt卍xWSelectorColumn2" />
  </XWGrid>
  <TabPage Name="GridServiceSpecialPage" />
  <XWGrid Name="GridServiceSpecial">
    <XWSelectorColumn Name="__卍GridServiceSpecial卍xWSelectorColumn1" />
    <XWSelectorColumn Name="__卍GridServiceSpecial卍xWSelectorColumn2" />
  </XWGrid>
  <Button Name="__button1" Text="保存" />
</Form>
