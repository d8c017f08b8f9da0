<Form>
  <HiddenField Name="edBranchID" />
  <HiddenField Name="edEnableEdit" />
  <PageControl Name="pageControl" />
  <TabPage Name="tbBranchInfo" />
  <VPanel Name="branchinfo" />
  <TextEdit Name="edUserCode" />
  <TextEdit Name="edFullName" />
  <XWSelectorEdit Name="Stype" />
  <XWSelectorEdit Name="Ktype" />
  <TextEdit Name="edPinyin" />
  <TextEdit Name="edTel" />
  <TextEdit Name="edaddress" />
  <XWSelectorEdit Name="Employee1" />
  <TextEdit Name="edTel1" />
  <TextEdit Name="edemail1" />
  <XWSelectorEdit Name="Employee2" />
  <TextEdit Name="edTel2" />
  <TextEdit Name="edemail2" />
  <MemoEdit Name="edcomment" />
  <TabPage Name="tbPosInfo" />
  <VPanel Name="posinfo" />
  <Button Name="AddGridData" Text="添加默认行" />
  <XWGrid Name="grid">
    <SelectorColumn Name="__卍grid卍selectorColumn1" />
    <SelectorColumn Name="__卍grid卍selectorColumn2" />
    <RowDeleteColumn Name="__卍grid卍rowDeleteColumn1" />
  </XWGrid>
  <XWPrintButton Name="btnPrint" />
  <ReportAction Name="branchReport" />
  <HSpacer Name="printPannel" />
  <Button Name="btnOk" Text="doOk" />
</Form>
