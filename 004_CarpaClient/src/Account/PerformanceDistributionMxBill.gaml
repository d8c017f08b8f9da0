<Form>
  <HiddenField Name="totalmoney" DataField="totalmoney" />
  <HiddenField Name="flag" />
  <TextLabel Name="TotalMoney" />
  <XWGrid Name="grid">
    <XWSelectorColumn Name="__卍grid卍xWSelectorColumn1" />
    <XWSelectorColumn Name="__卍grid卍xWSelectorColumn2" />
    <XWNumberColumn Name="__卍grid卍xWNumberColumn1" />
    <XWNumberColumn Name="__卍grid卍xWNumberColumn2" />
    <XWNumberColumn Name="__卍grid卍xWNumberColumn3" />
    <RowDeleteColumn Name="__卍grid卍rowDeleteColumn1" />
  </XWGrid>
  <HPanel Name="Rads" />
  <RadioButton Name="IsAll" Text="Whole bill or per product" />
  <RadioButton Name="IsPtype" Text="Whole bill or per product" />
  <Button Name="btnModify" Text="修改" />
  <Button Name="btnOk" Text="OK" />
</Form>
