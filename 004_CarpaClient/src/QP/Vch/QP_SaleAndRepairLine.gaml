<Form>
  <HiddenField Name="checkValue" />
  <XWGrid Name="grid">
    <Column DataField="costprice" />
    <Column DataField="costtotal" />
    <Column DataField="maoli" />
    <Column DataField="maoliper" />
  </XWGrid>
  <Button Name="__button1" Text="doShowDetail" />
</Form>
