<Form xmlns:cc="CarpaClient.Controls">
  <PageControl Name="pageControl" />
  <VPanel Name="BaseInfoPanel" />
  <TextEdit Name="usercode" DataField="usercode" />
  <TextEdit Name="fullname" DataField="fullname" />
  <HPanel Name="stypePanel" />
  <RadioButton Name="styperad1" Text="All stores" />
  <RadioButton Name="styperad2" Text="doSelectSTypeDep" />
  <HPanel Name="suitableptype" />
  <RadioButton Name="ptyperad1" Text="All goods" />
  <RadioButton Name="ptyperad2" Text="doSelectPTypeDep" />
  <DropDownEdit Name="qlx" />
  <DropDownEdit Name="mz" />
  <NumberEdit Name="mzje" />
  <DropDownEdit Name="sxfs" />
  <Label Name="sxfsLabel" />
  <DropDownEdit Name="sxfsdrop" />
  <NumberEdit Name="mlhje" />
  <Label Name="djqhbq" />
  <NumberEdit Name="discount" />
  <DateEdit Name="sxsj" />
  <DropDownEdit Name="sxks" />
  <DateEdit Name="sxksdate" />
  <NumberEdit Name="sxqx" />
  <RadioButton Name="sxqxrad1" />
  <RadioButton Name="sxqxrad2" />
  <RadioButton Name="sxqxrad3" />
  <VPanel Name="zkqPanel" />
  <CheckBox Name="cxcl" />
  <CheckBox Name="hyjf" />
  <TabPage Name="stypeTab" />
  <cc:RFGrid Name="gridSt">
    <MultiSelectColumn Name="__卍gridSt卍multiSelectColumn1" />
  </cc:RFGrid>
  <Button Name="doAllCheckS" Text="doAllCheck" />
  <Button Name="doAllUnCheckS" Text="doAllUnCheck" />
  <Button Name="batchDelS" Text="Deletes the ticked rows of the tab's grid" />
  <TabPage Name="ptypeTab" />
  <cc:RFGrid Name="gridSp">
    <MultiSelectColumn Name="__卍gridSp卍multiSelectColumn1" />
  </cc:RFGrid>
  <Button Name="doAllCheckSp" Text="doAllCheck" />
  <Button Name="doAllUnCheckSp" Text="doAllUnCheck" />
  <Button Name="batchDelSp" Text="Deletes the ticked rows of the tab's grid" />
  <TabPage Name="exchangePtypeTab" />
  <cc:RFGrid Name="gridExp">
    <MultiSelectColumn Name="__卍gridExp卍multiSelectColumn1" />
    <XWNumberColumn Name="__卍gridExp卍xWNumberColumn1" />
    <XWNumberColumn Name="__卍gridExp卍xWNumberColumn2" />
    <XWNumberColumn Name="__卍gridExp卍xWNumberColumn3" />
  </cc:RFGrid>
  <Button Name="doAllCheckP" Text="doAllCheck" />
  <Button Name="doAllUnCheckP" Text="doAllUnCheck" />
  <Button Name="batchDelP" Text="Deletes the ticked rows of the tab's grid" />
  <Button Name="doOk" Text="Saves the coupon" />
</Form>
