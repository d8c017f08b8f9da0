<Form>
  <VPanel Name="baseinfo" />
  <TextEdit Name="edUserCode" />
  <TextEdit Name="edFullName" />
  <XWSelectorEdit Name="atypeid" />
  <RadioButtonList Name="isStop" />
  <Button Name="__button1" Text="doFilter" />
  <XWGrid Name="grid">
    <MultiSelectColumn Name="__卍grid卍multiSelectColumn1" />
    <XWBaseInfoColumn DataField="typeid" />
  </XWGrid>
  <XWPrevLayerButton Name="btnPre" />
  <HSpacer Name="hpPre" />
  <XWNextLayerButton Name="btnNext" />
  <HSpacer Name="hpNext" />
  <Button Name="__button2" Text="doConfirm" />
</Form>
