<Form>
  <HiddenField Name="billType" DataField="billType" />
  <HiddenField Name="inputType" DataField="inputType" />
  <HiddenField Name="DisplayZero" />
  <HPanel Name="HPanel" />
  <DropDownEdit Name="unit" />
  <XWGrid Name="grid">
    <TextColumn DataField="assistantfullname" />
    <TextColumn DataField="baseunitfullname" />
    <TextColumn DataField="unitfullname" />
    <Column DataField="unitRelation" />
    <Column DataField="customassist" />
    <TextColumn DataField="entrycode" />
    <XWBaseInfoColumn DataField="typeno" />
  </XWGrid>
  <XWPrintButton Name="btnPrint" />
  <Button Name="btnBillType" Text="doBillType" />
  <Button Name="__button1" Text="doQueryCond" />
  <Button Name="btnMonth" Text="查询单品逐月走势" />
  <Button Name="btnMx" Text="doShowDetail" />
  <Button Name="btnSaleTotalDetail" Text="总需求查询链接" />
  <Button Name="btnShowZero" Text="零值显示" />
</Form>
