<Form>
  <HiddenField Name="currentType" />
  <Button Name="limit_menu_sale" Text="切换单据类型" />
  <Button Name="limit_menu_buy" Text="切换单据类型" />
  <Button Name="limit_menu_stock" Text="切换单据类型" />
  <Button Name="limit_menu_repair" Text="切换单据类型" />
  <Button Name="limit_menu_come" Text="切换单据类型" />
  <Button Name="limit_menu_finance" Text="切换单据类型" />
  <Button Name="limit_menu_repair1" Text="切换单据类型" />
  <Button Name="other" Text="切换单据类型" />
  <Button Name="limit_menu_fixe" Text="切换单据类型" />
  <Label Name="currentCategory" />
  <XWGrid Name="grid" />
  <Button Name="__button1" Text="清除单据编号自定义" />
  <Button Name="__button2" Text="显示设置界面" />
  <Button Name="__button3" Text="应用到" />
  <Button Name="__button4" Text="清除所有单据编号自定义" />
  <Button Name="__button5" Text="单据编码规则设置" />
  <TextLabel Name="lable1" />
  <TextLabel Name="lable2" />
  <TextLabel Name="lable3" />
  <TextLabel Name="lable4" />
  <TextLabel Name="lable5" />
</Form>
