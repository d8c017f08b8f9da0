<Form>
  <RadioButtonList Name="ddeDisplayMode" />
  <CheckBox Name="cbShowTotal" Text="变更是否显示合计行" />
</Form>
