<Form>
  <VPanel Name="baseinfo" />
  <TextEdit Name="edUserCode" />
  <TextEdit Name="edFullName" />
  <TextEdit Name="edStandard" />
  <TextEdit Name="edType" />
  <TextEdit Name="edEntryCode" />
  <RadioButtonList Name="isStop" />
  <Button Name="__button1" Text="doFilter" />
  <XWGrid Name="grid">
    <MultiSelectColumn Name="__卍grid卍multiSelectColumn1" />
    <Column DataField="typeid" />
  </XWGrid>
  <XWPrevLayerButton Name="btnPre" />
  <HSpacer Name="hpPre" />
  <XWNextLayerButton Name="btnNext" />
  <HSpacer Name="hpNext" />
  <Button Name="__button2" Text="doConfirm" />
</Form>
