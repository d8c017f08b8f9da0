<Form>
  <RadioButton Name="radio1" Text="onPowerChange" />
  <RadioButton Name="radio2" Text="onPowerChange" />
  <DropDownEdit Name="templatepower" />
  <RadioButtonList Name="radioMenuList" />
  <XWGrid Name="grid">
    <CheckBoxColumn Name="__卍grid卍checkBoxColumn1" />
    <CheckBoxColumn Name="__卍grid卍checkBoxColumn2" />
    <CheckBoxColumn Name="__卍grid卍checkBoxColumn3" />
    <CheckBoxColumn Name="__卍grid卍checkBoxColumn4" />
    <CheckBoxColumn Name="__卍grid卍checkBoxColumn5" />
    <CheckBoxColumn Name="__卍grid卍checkBoxColumn6" />
    <CheckBoxColumn Name="__卍grid卍checkBoxColumn7" />
  </XWGrid>
  <Button Name="btnOK" Text="保存权限" />
</Form>
