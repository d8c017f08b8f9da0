<Form>
  <HiddenField Name="typeid" DataField="typeid" />
  <HiddenField Name="type" DataField="type" />
  <Label Name="DisplayTitle" />
  <HPanel Name="sTypeHPanel" />
  <XWSelectorEdit Name="stype" />
  <NumberEdit Name="total" />
  <XWGrid Name="grid">
    <DropDownColumn Name="__卍grid卍dropDownColumn1" />
    <XWNumberColumn Name="__卍grid卍xWNumberColumn1" />
    <XWNumberColumn Name="__卍grid卍xWNumberColumn2" />
  </XWGrid>
  <Button Name="btnOk" Text="doOk" />
</Form>
