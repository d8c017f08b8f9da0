<Form xmlns:dc="CarpaClient.Controls">
  <RadioButtonList Name="ddeDisplayMode" />
  <CheckBox Name="cbShowTotal" Text="变更是否显示合计行" />
  <dc:DressGrid Name="grid" />
</Form>
