<Form>
  <HiddenField Name="edParId" />
  <HiddenField Name="ktypeid" />
  <HiddenField Name="edAction" />
  <PageControl Name="pageControl" />
  <TabPage Name="tabBaseinfo" />
  <VPanel Name="baseinfo" />
  <TextEdit Name="edUserCode" />
  <TextEdit Name="edFullName" />
  <TextEdit Name="edName" />
  <TextEdit Name="edPinyin" />
  <HPanel Name="sTypeHPanel" />
  <XWSelectorEdit Name="stype" DataField="stype" />
  <TextEdit Name="edLinkMan" />
  <TextEdit Name="edTel" />
  <TextEdit Name="edAdd" />
  <MemoEdit Name="edComment" />
  <TabPage Name="tbCostom" />
  <VPanel Name="vpCostom" />
  <VPanel Name="VpanelCostom" />
  <Button Name="btnAddCustom" Text="doAddCustom" />
  <HSpacer Name="hsCustom" />
  <Button Name="btnOk" Text="doOk" />
</Form>
