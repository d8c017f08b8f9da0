<Form>
  <VPanel Name="TitlePanel" />
  <XWGrid Name="Grid">
    <CheckBoxColumn Name="__卍Grid卍checkBoxColumn1" />
  </XWGrid>
  <GraspOkButton Name="__graspOkButton1" Text="DoOK" />
  <GraspCancelButton Name="__graspCancelButton1" Text="DoCancle" />
</Form>
