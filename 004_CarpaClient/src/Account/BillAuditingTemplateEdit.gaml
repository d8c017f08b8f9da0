<Form>
  <HiddenField Name="sys" />
  <HiddenField Name="iscanmodify" />
  <VPanel Name="mainvpan" />
  <HPanel Name="formpanel" />
  <DropDownEdit Name="ddlChargeOffType" />
  <TextEdit Name="edUserCode" />
  <TextEdit Name="edFullName" />
  <SelectorEdit Name="com" />
  <TextLabel Name="edBillType" />
  <DropDownEdit Name="busType" DataField="busType" />
  <XWSelectorEdit Name="Subsite" />
  <XWGrid Name="grid">
    <SelectorColumn Name="__卍grid卍selectorColumn1" />
    <DropDownColumn Name="__卍grid卍dropDownColumn1" />
    <XWSelectorColumn Name="__卍grid卍xWSelectorColumn1" />
    <XWSelectorColumn Name="__卍grid卍xWSelectorColumn2" />
    <SelectorColumn Name="__卍grid卍selectorColumn2" />
    <SelectorColumn Name="__卍grid卍selectorColumn3" />
    <RowDeleteColumn Name="__卍grid卍rowDeleteColumn1" />
  </XWGrid>
  <HPanel Name="bottompanle" />
  <DropDownEdit Name="edGroup" />
  <DropDownEdit Name="edDefault" />
  <DropDownEdit Name="IsCombineRow" />
  <TextLabel Name="edCreator" />
  <Button Name="btnOk" Text="doOk" />
  <Hotkey Name="__hotkey1" />
  <HSpacer Name="hsp" />
</Form>
