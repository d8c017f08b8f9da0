<Form>
  <VPanel Name="panel" />
  <HPanel Name="TitlePanel" />
  <Label Name="TitleLab" />
  <VPanel Name="PropPanel" />
  <TextEdit Name="Name" />
  <VSpacer Name="DisplayNameSpacer" />
  <TextEdit Name="DisplayName" />
  <DropDownEdit Name="FieldType" />
  <VSpacer Name="NumberTypeSpacer" />
  <HPanel Name="NumberTypePanel" />
  <DropDownEdit Name="NumberType" />
  <VSpacer Name="LengthSpacer" />
  <HPanel Name="LengthPanel" />
  <NumberEdit Name="Length" />
  <VSpacer Name="DigitSpacer" />
  <HPanel Name="DigitPanel" />
  <NumberEdit Name="Digit" />
  <VSpacer Name="MatchTypeSpacer" />
  <HPanel Name="MatchTypePanel" />
  <DropDownEdit Name="MatchType" />
  <VSpacer Name="MatchFieldSpacer" />
  <HPanel Name="MatchFieldPanel" />
  <DropDownEdit Name="MatchField" />
  <VSpacer Name="BusinessesTypeSpacer" />
  <HPanel Name="BusinessesTypePanel" />
  <DropDownEdit Name="BusinessesType" />
  <VSpacer Name="AllowEditAfterPostSpacer" />
  <HPanel Name="AllowEditAfterPostPanel" />
  <CheckBox Name="AllowEditAfterPost" />
  <VSpacer Name="MustSpacer" />
  <HPanel Name="MustPanel" />
  <CheckBox Name="Must" />
  <HSpacer Name="AdjustHSpacer" />
  <GraspButton Name="BusinessParameter" Text="业务数据配置" />
  <GraspButton Name="__graspButton1" Text="ConfirmButtonClick" />
  <GraspCancelButton Name="Cancel" />
</Form>
