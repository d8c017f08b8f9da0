<Form>
  <PageControl Name="wd" />
  <TabPage Name="PriceInfo" />
  <XWGrid Name="Grid" />
  <TabPage Name="dj" />
  <CheckBox Name="chk1" Text="chk_Change" />
  <CheckBox Name="chk2" Text="chk_Change" />
  <CheckBox Name="chk8" Text="chk_Change" />
  <CheckBox Name="chk3" Text="chk_Change" />
  <CheckBox Name="chk4" Text="chk_Change" />
  <CheckBox Name="chk5" Text="chk_Change" />
  <CheckBox Name="chk7" Text="chk_Change" />
  <CheckBox Name="chk6" Text="chk_Change" />
  <GraspLabel Name="Outlable" />
  <TabPage Name="gx" />
  <CheckBox Name="chk9" />
  <CheckBox Name="chk11" />
  <CheckBox Name="chk10" />
  <CheckBox Name="chk12" />
  <CheckBox Name="chk14" />
  <RadioButton Name="draft" />
  <RadioButton Name="bill" />
  <CheckBox Name="chk13" />
  <CheckBox Name="chk15" />
  <NumberEdit Name="AutoSave" />
  <GraspOkButton Name="__graspOkButton1" Text="保存" />
</Form>
