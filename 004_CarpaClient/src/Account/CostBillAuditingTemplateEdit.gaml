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
  <XWSelectorEdit Name="Subsite" />
  <TabPage Name="isBase" />
  <XWGrid Name="Basegrid">
    <SelectorColumn Name="__卍Basegrid卍selectorColumn1" />
    <DropDownColumn Name="__卍Basegrid卍dropDownColumn1" />
    <XWSelectorColumn Name="__卍Basegrid卍xWSelectorColumn1" />
    <XWSelectorColumn Name="__卍Basegrid卍xWSelectorColumn2" />
    <SelectorColumn Name="__卍Basegrid卍selectorColumn2" />
    <SelectorColumn Name="__卍Basegrid卍selectorColumn3" />
    <RowDeleteColumn Name="__卍Basegrid卍rowDeleteColumn1" />
  </XWGrid>
  <TabPage Name="isCost" />
  <XWGrid Name="Costgrid">
    <SelectorColumn Name="__卍Costgrid卍selectorColumn1" />
    <DropDownColumn Name="__卍Costgrid卍dropDownColumn1" />
    <XWSelectorColumn Name="__卍Costgrid卍xWSelectorColumn1" />
    <XWSelectorColumn Name="__卍Costgrid卍xWSelectorColumn2" />
    <SelectorColumn Name="__卍Costgrid卍selectorColumn2" />
    <SelectorColumn Name="__卍Costgrid卍selectorColumn3" />
    <RowDeleteColumn Name="__卍Costgrid卍rowDeleteColumn1" />
  </XWGrid>
  <HPanel Name="bottompanle" />
  <DropDownEdit Name="edGroup" />
  <DropDownEdit Name="edDefault" />
  <DropDownEdit Name="IsCombineRow" />
  <TextLabel Name="edCreator" />
  <Button Name="btnOk" Text="完成" />
  <Hotkey Name="__hotkey1" />
  <HSpacer Name="hsp" />
</Form>
