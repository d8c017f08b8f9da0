<Form>
  <PageControl Name="tab" />
  <TabPage Name="HeaderCustomizePage" />
  <ListBox Name="optionsBox" />
  <GraspGrid Name="HeaderGrid" />
  <GraspButton Name="MatchInfo" Text="MatchInfoButtonClick" />
  <GraspButton Name="ModifyField" Text="ModifyFieldButtonClick" />
  <TabPage Name="DisplayHeaderPage" />
  <ListBox Name="displayOptionsBox" />
  <XWGrid Name="DisplayHeaderGrid" />
  <Button Name="AddDisplayField" Text="AddDisplayFieldButtonClick" />
  <Button Name="ModifyDisplayField" Text="ModifyDisplayFieldButtonClick" />
  <Button Name="DeleteDisplayField" Text="DeleteDisplayFieldButtonClick" />
  <GraspButton Name="Save" Text="SaveClick" />
  <GraspCancelButton Name="Exit" />
</Form>
