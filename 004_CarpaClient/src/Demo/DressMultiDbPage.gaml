<Form>
  <RadioButtonList Name="rblDisplayMode" />
  <CheckBox Name="cbShowTotal" Text="DoChangeShowTotal" />
</Form>
