<Form>
  <PasswordEdit Name="PassWord" />
  <NumberEdit Name="PrintNum" />
  <Button Name="__button1" Text="doCopyConfig" />
  <CheckBox Name="IsAll" Text="doIsAll" />
  <PageControl Name="Pages" />
  <TabPage Name="limit_menu_sale" />
  <XWGrid Name="Sale" />
  <TabPage Name="limit_menu_buy" />
  <XWGrid Name="Buy" />
  <TabPage Name="limit_menu_stock" />
  <XWGrid Name="Stock" />
  <TabPage Name="limit_menu_come" />
  <XWGrid Name="Arap" />
  <TabPage Name="limit_menu_all" />
  <XWGrid Name="Account" />
  <TabPage Name="limit_menu_repair" />
  <XWGrid Name="Repair" />
  <TabPage Name="limit_menu_other" />
  <XWGrid Name="Other" />
  <Button Name="__button2" Text="doConfirm" />
</Form>
