<Form>
  <XWSelectorEdit Name="Branch" />
  <XWSelectorEdit Name="mKtype" />
  <CheckBox Name="Showzero" />
  <DropDownEdit Name="priceType" />
  <SelectorEdit Name="Kgroup" />
  <XWSelectorEdit Name="sPtype" />
  <TextEdit Name="EntryCode" />
  <Button Name="__button1" Text="ShowData" />
  <HiddenField Name="AllStockViewPower" />
  <XWGrid Name="grid">
    <Column DataField="qtyExpand" />
    <Column DataField="totalExpand" />
  </XWGrid>
  <Button Name="__button2" Text="ShowList" />
  <Button Name="__button3" Text="ShowDetail" />
  <Button Name="__button4" Text="ShowBillDetail" />
</Form>
