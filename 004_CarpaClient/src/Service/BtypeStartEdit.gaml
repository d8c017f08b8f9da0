<Form>
  <HiddenField Name="typeid" DataField="typeid" />
  <HiddenField Name="bTypeLx" DataField="bTypeLx" />
  <Label Name="repName" />
  <TextEdit Name="fullname" />
  <HPanel Name="sTypeHPanel" />
  <XWSelectorEdit Name="stype" />
  <NumberEdit Name="total" />
  <NumberEdit Name="pretotal" />
  <XWGrid Name="grid">
    <Column DataField="totalname" />
    <Column DataField="pretotalname" />
  </XWGrid>
</Form>
