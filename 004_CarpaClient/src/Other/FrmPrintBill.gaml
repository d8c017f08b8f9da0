<Form>
  <ButtonEdit Name="Located" />
  <XWGrid Name="Grid">
    <CheckBoxColumn Name="__卍Grid卍checkBoxColumn1" />
    <TextColumn Name="__卍Grid卍textColumn1" />
    <TextColumn Name="__卍Grid卍textColumn2" />
  </XWGrid>
  <GraspButton Name="__graspButton1" Text="DoAllSetClick" />
  <GraspButton Name="__graspButton2" Text="DoAllCancelClick" />
  <GraspButton Name="__graspButton3" Text="DoHelpClick" />
  <GraspButton Name="__graspButton4" Text="DoOkClick" />
</Form>
