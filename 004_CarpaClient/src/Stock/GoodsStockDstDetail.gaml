<Form>
  <XWSelectorEdit Name="Branch" />
  <XWSelectorEdit Name="mKtype" />
  <SelectorEdit Name="Kgroup" />
  <XWSelectorEdit Name="sPtype" />
  <XWSelectorEdit Name="sCtype" />
  <XWSelectorEdit Name="sWtype" />
  <DropDownEdit Name="priceType" />
  <CheckBox Name="Showzero" />
  <Button Name="__button1" Text="显示按钮事件" />
  <XWGrid Name="grid">
    <Column DataField="qtyExpand" />
    <Column DataField="totalExpand" />
  </XWGrid>
</Form>
