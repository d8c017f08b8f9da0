<Form>
  <Label Name="Ktype" />
  <XWGrid Name="MainGrid">
    <TextColumn Name="__卍MainGrid卍textColumn1" />
    <TextColumn Name="__卍MainGrid卍textColumn2" />
    <Column DataField="pusercode" />
    <Column DataField="pfullname" />
  </XWGrid>
  <GraspButton Name="Select" Text="Switching warehouse first saves the weighted-average rows" />
  <GraspButton Name="Detail" Text="DoDetail" />
  <GraspButton Name="Save" Text="DoSave" />
</Form>
