<Form xmlns:dc="CarpaClient.Controls">
  <RadioButtonList Name="rblDisplayMode" />
  <CheckBox Name="cbShowTotal" Text="DoChangeShowTotal" />
  <dc:DressGrid Name="grid" />
</Form>
