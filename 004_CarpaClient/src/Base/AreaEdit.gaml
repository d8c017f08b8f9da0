<Form>
  <HiddenField Name="parid" DataField="parid" />
  <HiddenField Name="typeid" DataField="typeid" />
  <HiddenField Name="inicanmodify" />
  <HiddenField Name="deleted" />
  <PageControl Name="pageControl" />
  <TabPage Name="tabBaseinfo" />
  <VPanel Name="baseinfo" />
  <TextEdit Name="edUserCode" />
  <TextEdit Name="edFullName" />
  <TextEdit Name="edName" />
  <TextEdit Name="edPinyin" />
  <TextEdit Name="edLinkMan" />
  <TextEdit Name="edTel" />
  <MemoEdit Name="edComment" />
  <TabPage Name="tbCostom" />
  <VPanel Name="vpCostom" />
  <VPanel Name="VpanelCostom" />
  <Button Name="btnAddCustom" Text="doAddCustom" />
  <HSpacer Name="hsCustom" />
  <Button Name="btnOk" Text="doOk" />
  <HSpacer Name="hsp" />
</Form>
