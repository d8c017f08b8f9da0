<Form>
  <HiddenField Name="PTypeId" />
  <HiddenField Name="KTypeId" />
  <HiddenField Name="SerialBitLength" />
  <HiddenField Name="IfSerial" />
  <HiddenField Name="rate" />
  <TextEdit Name="FullName" />
  <NumberEdit Name="qty" DataField="qty" />
  <HPanel Name="nunitPanel" />
  <TextEdit Name="nunit" />
  <NumberEdit Name="nqty" DataField="nqty" />
  <XWGrid Name="grid">
    <XWNumberColumn Name="__卍grid卍xWNumberColumn1" />
    <XWNumberColumn Name="__卍grid卍xWNumberColumn2" />
    <SelectorColumn Name="__卍grid卍selectorColumn1" />
  </XWGrid>
  <ExpandablePageControl Name="SerialPanel" />
  <Run Name="SerialPanelRunner" />
  <Button Name="btnSerial" Text="编辑序列号" />
  <Button Name="btnOk" Text="保存动作" />
</Form>
