<Form>
  <XWSelectorEdit Name="Branch" />
  <XWSelectorEdit Name="mKtype" />
  <SelectorEdit Name="Kgroup" />
  <DropDownEdit Name="priceType" />
  <CheckBox Name="Showzero" />
  <XWSelectorEdit Name="sPtype" />
  <TextEdit Name="EntryCode" />
  <Button Name="__button1" Text="ShowData" />
  <XWGrid Name="grid">
    <Column DataField="qtyExpand" />
    <Column DataField="totalExpand" />
  </XWGrid>
</Form>
