<Form>
  <CheckBox Name="grgzt" DataField="grgzt" />
  <CheckBox Name="xsgl" DataField="xsgl" />
  <CheckBox Name="cggl" DataField="cggl" />
  <CheckBox Name="ccys" DataField="ccys" />
  <CheckBox Name="wlgl" DataField="wlgl" />
  <CheckBox Name="cbfy" DataField="cbfy" />
  <CheckBox Name="zzgl" DataField="zzgl" />
  <CheckBox Name="xtgl" DataField="xtgl" />
  <CheckBox Name="yyzx" DataField="yyzx" />
  <CheckBox Name="cygncd" DataField="cygncd" />
  <CheckBox Name="jyqk" DataField="jyqk" />
  <CheckBox Name="bjb" DataField="bjb" />
  <CheckBox Name="kshbb1" DataField="kshbb1" />
  <DropDownEdit Name="bb1" />
  <CheckBox Name="kshbb2" DataField="kshbb2" />
  <DropDownEdit Name="bb2" />
  <CheckBox Name="kshbb3" DataField="kshbb3" />
  <DropDownEdit Name="bb3" />
  <RadioButton Name="rad1" DataField="rad1" />
  <RadioButton Name="rad2" DataField="rad2" />
  <Button Name="__button1" Text="doConfirm" />
</Form>
