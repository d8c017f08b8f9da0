<Form>
  <HiddenField Name="checkValue" />
  <XWGrid Name="grid">
    <Column DataField="costprice" />
    <Column DataField="costtotal" />
    <Column DataField="maoli" />
    <Column DataField="maoliper" />
    <Column DataField="stype" />
  </XWGrid>
  <Button Name="__button1" Text="查看单据" />
</Form>
