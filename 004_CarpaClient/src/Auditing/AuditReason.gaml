<Form>
  <HiddenField Name="uncheckList" />
  <HiddenField Name="billType" />
  <HiddenField Name="view" />
  <HiddenField Name="reasonData" />
  <HiddenField Name="stockinout" />
  <HPanel Name="r_1" />
  <CheckBox Name="cb_1" Text="主条件选中后" />
  <HPanel Name="r_2" />
  <CheckBox Name="cb_2" Text="主条件选中后" />
  <HPanel Name="r_3" />
  <CheckBox Name="cb_3" Text="主条件选中后" />
  <HPanel Name="r_4" />
  <CheckBox Name="cb_4" Text="主条件选中后" />
  <HPanel Name="r_5" />
  <CheckBox Name="cb_5" Text="主条件选中后" />
  <NumberEdit Name="value_5" />
  <HPanel Name="r_6" />
  <CheckBox Name="cb_6" Text="主条件选中后" />
  <NumberEdit Name="value_6" />
  <HPanel Name="r_7" />
  <CheckBox Name="cb_7" Text="主条件选中后" />
  <HPanel Name="r_8" />
  <CheckBox Name="cb_8" Text="主条件选中后" />
  <HPanel Name="r_9" />
  <CheckBox Name="cb_9" Text="主条件选中后" />
  <NumberEdit Name="value_9" />
  <HPanel Name="r_10" />
  <CheckBox Name="cb_10" Text="主条件选中后" />
  <NumberEdit Name="value_10" />
  <HPanel Name="r_11" />
  <CheckBox Name="cb_11" Text="主条件选中后" />
  <NumberEdit Name="value_11" />
  <HPanel Name="r_12" />
  <CheckBox Name="cb_12" Text="主条件选中后" />
  <HPanel Name="r_13" />
  <CheckBox Name="cb_13" Text="主条件选中后" />
  <DropDownEdit Name="value_13" />
  <HPanel Name="r_14" />
  <CheckBox Name="cb_14" Text="主条件选中后" />
  <HPanel Name="r_15" />
  <CheckBox Name="cb_15" Text="主条件选中后" />
  <DropDownEdit Name="value_15" />
  <HPanel Name="r_16" />
  <CheckBox Name="cb_16" Text="主条件选中后" />
  <NumberEdit Name="value_16" />
  <HPanel Name="r_17" />
  <CheckBox Name="cb_17" Text="主条件选中后" />
  <NumberEdit Name="value_17" />
  <HPanel Name="r_18" />
  <CheckBox Name="cb_18" Text="主条件选中后" />
  <HPanel Name="r_19" />
  <CheckBox Name="cb_19" Text="主条件选中后" />
  <NumberEdit Name="value_19" />
  <HPanel Name="r_20" />
  <CheckBox Name="cb_20" Text="主条件选中后" />
  <NumberEdit Name="value_20_1" />
  <NumberEdit Name="value_20_2" />
  <HPanel Name="r_21" />
  <CheckBox Name="cb_21" Text="主条件选中后" />
  <NumberEdit Name="value_21" />
  <HPanel Name="r_22" />
  <CheckBox Name="cb_22" Text="主条件选中后" />
  <NumberEdit Name="value_22_1" />
  <NumberEdit Name="value_22_2" />
  <HPanel Name="r_23" />
  <CheckBox Name="cb_23" Text="主条件选中后" />
  <HPanel Name="r_24" />
  <CheckBox Name="cb_24" Text="主条件选中后" />
  <NumberEdit Name="value_24" />
  <HPanel Name="r_25" />
  <CheckBox Name="cb_25" Text="主条件选中后" />
  <NumberEdit Name="value_25_1" />
  <NumberEdit Name="value_25_2" />
  <HPanel Name="r_26" />
  <CheckBox Name="cb_26" Text="主条件选中后" />
  <NumberEdit Name="value_26" />
  <HPanel Name="r_27" />
  <CheckBox Name="cb_27" Text="主条件选中后" />
  <HPanel Name="r_28" />
  <CheckBox Name="cb_28" Text="主条件选中后" />
  <DropDownEdit Name="value_28" />
  <HPanel Name="r_29" />
  <CheckBox Name="cb_29" Text="主条件选中后" />
  <NumberEdit Name="value_29" />
  <HPanel Name="r_30" />
  <CheckBox Name="cb_30" Text="主条件选中后" />
  <HPanel Name="r_31" />
  <CheckBox Name="cb_31" Text="主条件选中后" />
  <NumberEdit Name="value_31" />
  <HPanel Name="r_32" />
  <CheckBox Name="cb_32" Text="主条件选中后" />
  <Button Name="__button1" Text="确定按钮事件" />
</Form>
