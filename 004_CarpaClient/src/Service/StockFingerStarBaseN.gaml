<Form>
  <XWGrid Name="grid1">
    <XWNumberColumn Name="__卍grid1卍xWNumberColumn1" />
    <XWNumberColumn Name="__卍grid1卍xWNumberColumn2" />
    <Column DataField="price" />
    <Column DataField="total" />
    <Column DataField="qty" />
  </XWGrid>
  <XWGrid Name="grid2">
    <XWNumberColumn Name="__卍grid2卍xWNumberColumn1" />
    <Column DataField="cargoid" />
    <Column DataField="itemid" />
    <Column DataField="qty" />
    <Column DataField="nqty" />
  </XWGrid>
  <Button Name="btnOk" Text="保存单据" />
  <CloseButton Name="btnc" />
</Form>
