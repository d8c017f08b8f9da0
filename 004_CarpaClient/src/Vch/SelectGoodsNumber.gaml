<Form>
  <HiddenField Name="DateNow" />
  <HiddenField Name="IfSale" />
  <TextLabel Name="Ptype" />
  <TextLabel Name="Stock" />
  <CheckBox Name="SelectedQty" />
  <HPanel Name="querygoodsnumber" />
  <TextEdit Name="filter" />
  <Button Name="__button1" Text="doFilter" />
  <Button Name="ShowAllBtn" Text="显示全部" />
  <XWGrid Name="Grid">
    <MultiSelectColumn Name="__卍Grid卍multiSelectColumn1" />
  </XWGrid>
  <HBlock Name="footlable" />
  <Button Name="OK" Text="doConfirm" />
</Form>
