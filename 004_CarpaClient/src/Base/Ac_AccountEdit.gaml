<Form>
  <HiddenField Name="stype" DataField="stype" />
  <HiddenField Name="typeid" DataField="typeid" />
  <HiddenField Name="parid" DataField="parid" />
  <HiddenField Name="flevel" />
  <HiddenField Name="hdacid" />
  <VPanel Name="pPrint" />
  <TabPage Name="tp_Main" />
  <VPanel Name="baseinfo" />
  <TextEdit Name="edUserCode" />
  <TextEdit Name="edFullName" />
  <TextEdit Name="edName" />
  <TextEdit Name="edPinyin" />
  <DropDownEdit Name="dde_category" />
  <DropDownEdit Name="dde_fdc" />
  <DropDownEdit Name="dde_cid" />
  <CheckBox Name="chk_fadj" />
  <CheckBox Name="ckAdjustAccounts" Text="doAdjustAccountsChange" />
  <XWSelectorEdit Name="AtypeUnit" />
  <CheckBox Name="iscash" Text="dochangecheck" />
  <CheckBox Name="isbank" Text="dochangecheck" />
  <CheckBox Name="isdiary" />
  <CheckBox Name="isother" Text="dochangecheck" />
  <CheckBox Name="fcontact" Text="OnFacntChange" DataField="fcontact" />
  <DropDownEdit Name="dde_group" DataField="dde_group" />
  <DropDownEdit Name="dde_checktype" />
  <XWGrid Name="grid">
    <XWSelectorColumn Name="__卍grid卍xWSelectorColumn1" />
    <XWSelectorColumn Name="__卍grid卍xWSelectorColumn2" />
    <RowDeleteColumn Name="__卍grid卍rowDeleteColumn1" />
  </XWGrid>
  <XWSelectorEdit Name="mainitems" />
  <XWSelectorEdit Name="additionitems" />
  <Button Name="btnOk" Text="确定保存方法" />
  <CloseButton Name="closebtn" />
</Form>
