<Form>
  <DataGrid Name="gridata">
    <MultiSelectColumn Name="__卍gridata卍multiSelectColumn1" />
  </DataGrid>
  <CheckBox Name="limit_menu_sale" DataField="limit_menu_sale" />
  <CheckBox Name="limit_menu_buy" DataField="limit_menu_buy" />
  <CheckBox Name="limit_menu_stock" DataField="limit_menu_stock" />
  <CheckBox Name="limit_menu_come" DataField="limit_menu_come" />
  <CheckBox Name="limit_menu_finance" DataField="limit_menu_finance" />
  <CheckBox Name="limit_menu_ac" DataField="limit_menu_ac" />
  <CheckBox Name="limit_menu_te" DataField="limit_menu_te" />
  <CheckBox Name="limit_menu_fixe" DataField="limit_menu_fixe" />
  <CheckBox Name="limit_menu_vip" DataField="limit_menu_vip" />
  <CheckBox Name="limit_menu_repair" DataField="limit_menu_repair" />
  <CheckBox Name="limit_menu_mgr" DataField="limit_menu_mgr" />
  <CheckBox Name="limit_menu_crm" DataField="limit_menu_crm" />
  <Button Name="btnOk" Text="保存" />
</Form>
