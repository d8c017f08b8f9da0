<Form>
  <HiddenField Name="billName" />
  <HiddenField Name="auditID" DataField="auditID" />
  <HiddenField Name="specialName" />
  <HiddenField Name="specialValue" />
  <HiddenField Name="inStockVisible" />
  <HiddenField Name="stypeFullName" />
  <HiddenField Name="view" DataField="view" />
  <HiddenField Name="rt_2" />
  <HiddenField Name="rt_3" />
  <HiddenField Name="rt_4" />
  <HiddenField Name="rt_5" />
  <HiddenField Name="rt_6" />
  <HiddenField Name="rt_7" />
  <HiddenField Name="rt_8" />
  <HiddenField Name="rt_9" />
  <HiddenField Name="rt_10" />
  <HiddenField Name="rt_11" />
  <HiddenField Name="rt_12" />
  <HiddenField Name="rt_13" DataField="rt_13" />
  <HiddenField Name="rt_15" DataField="rt_15" />
  <HiddenField Name="rt_16" />
  <HiddenField Name="rt_17" />
  <HiddenField Name="rt_18" />
  <HiddenField Name="rt_19" />
  <HiddenField Name="rt_20" DataField="rt_20" />
  <HiddenField Name="rt_21" />
  <HiddenField Name="rt_22" DataField="rt_22" />
  <HiddenField Name="rt_23" />
  <HiddenField Name="rt_24" />
  <HiddenField Name="rt_25" DataField="rt_25" />
  <HiddenField Name="rt_26" />
  <HiddenField Name="rt_27" />
  <HiddenField Name="rt_28" DataField="rt_28" />
  <HiddenField Name="rt_29" />
  <HiddenField Name="rt_30" />
  <HiddenField Name="rt_31" />
  <HiddenField Name="rt_32" />
  <TextLabel Name="stype" />
  <RadioButtonList Name="auditType" DataField="auditType" />
  <CheckBox Name="inOutAudit" Text="Toggling in/out audit always returns to the first tab" />
  <SelectorEdit Name="specialOperator" DataField="specialOperator" />
  <Button Name="addBefore" Text="Inserts a blank row above the selection" />
  <Button Name="addAfter" Text="Same as doInsertBefore" />
  <Button Name="deleteStep" Text="doDelete" />
  <PageControl Name="tbControl" />
  <TabPage Name="tb1" />
  <XWGrid Name="grid">
    <TextColumn Name="__卍grid卍textColumn1" />
    <SelectorColumn Name="__卍grid卍selectorColumn1" />
    <SelectorColumn Name="__卍grid卍selectorColumn2" />
  </XWGrid>
  <TabPage Name="tb2" />
  <XWGrid Name="grid1">
    <TextColumn Name="__卍grid1卍textColumn1" />
    <SelectorColumn Name="__卍grid1卍selectorColumn1" />
    <SelectorColumn Name="__卍grid1卍selectorColumn2" />
  </XWGrid>
  <Button Name="confirm" Text="Validates and saves the workflow" />
</Form>
