<Form>
  <HPanel Name="revisedField" />
  <DropDownEdit Name="reviseFieldDrp" />
  <VPanel Name="stockVP" />
  <HPanel Name="defaultstockText1" />
  <XWSelectorEdit Name="Stype" />
  <VPanel Name="detailVP" />
  <HPanel Name="nameText" />
  <RadioButton Name="textFirst" />
  <TextEdit Name="textFullName1" />
  <DropDownEdit Name="nameTextDrp1" />
  <RadioButton Name="FirtText" />
  <DropDownEdit Name="nameTextDrp2" />
  <TextEdit Name="textFullName2" />
  <HPanel Name="serialText" />
  <NumberEdit Name="serialcount" />
  <HPanel Name="manageText" />
  <RadioButtonList Name="isUseRbtn" />
  <HPanel Name="baseunitText" />
  <SelectorEdit Name="BaseUnit" DataField="BaseUnit" />
  <HPanel Name="defaultunitText" />
  <DropDownEdit Name="defaultunitdrp" />
  <HPanel Name="defautstockText2" />
  <SelectorEdit Name="ktypeSelectorA8" />
  <XWSelectorEdit Name="ktypeSelectorV3" />
  <HPanel Name="defautinventoryText" />
  <SelectorEdit Name="inventorySelectorA8" />
  <XWSelectorEdit Name="inventorySelectorV3" />
  <HPanel Name="defaultptypecategory" />
  <XWSelectorEdit Name="selectptypecategory" />
  <HPanel Name="defaultptypelanvato" />
  <XWSelectorEdit Name="selectptypelanvato" />
  <HPanel Name="stopbuyText" />
  <RadioButtonList Name="isstopbuyRbtn" />
  <VPanel Name="labelVP" />
  <Button Name="btnOk" Text="确定按钮事件" />
  <CloseButton Name="closebtn" />
</Form>
