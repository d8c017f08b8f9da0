<Form>
  <HiddenField Name="edParId" />
  <HiddenField Name="edAction" />
  <HiddenField Name="typeid" DataField="typeid" />
  <PageControl Name="pageControl" />
  <TabPage Name="tabBaseinfo" />
  <VPanel Name="baseinfo" />
  <TextEdit Name="edUserCode" />
  <TextEdit Name="edFullName" />
  <TextEdit Name="edName" />
  <TextEdit Name="edPinyin" />
  <TextEdit Name="edTel" />
  <TextEdit Name="edFax" />
  <TextEdit Name="edLinkMan" />
  <MemoEdit Name="edComment" />
  <TabPage Name="tbCostom" />
  <VPanel Name="vpCostom" />
  <VPanel Name="VpanelCostom" />
  <Button Name="btnAddCustom" Text="doAddCustom" />
  <HSpacer Name="hsCustom" />
  <Button Name="btnOk" Text="doOk" />
</Form>
