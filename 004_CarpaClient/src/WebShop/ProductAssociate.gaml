<Form>
  <VPanel Name="panelLocal" />
  <XWSelectorEdit Name="Ptype" />
  <TextEdit Name="txtSystemCode" />
  <XWSelectorEdit Name="Ctype" />
  <XWSelectorEdit Name="Stype" />
  <Button Name="btnSearchLocal" Text="btnSearchLocal_Click" />
  <XWGrid Name="gridLocal" />
  <VPanel Name="panelWeb" />
  <DropDownEdit Name="ddlShopName" />
  <TextEdit Name="txtShopProductName" />
  <TextEdit Name="txtShopSaleCode" />
  <DropDownEdit Name="ddlShopSaleType" />
  <DropDownEdit Name="ddlShopProductStatus" />
  <DropDownEdit Name="flag" DataField="flag" />
  <Button Name="btnSearchShop" Text="btnSearchShop_Click" />
  <XWGrid Name="gridWebShop">
    <TextColumn Name="__卍gridWebShop卍textColumn1" />
    <Column DataField="skus_outerid" />
  </XWGrid>
  <Button Name="btnUpdate" Text="btnUpdate_Click" />
</Form>
