<Form>
  <XWGrid Name="grid" />
  <GraspButton Name="btnAdd" Text="DoAdd" />
  <GraspButton Name="btnModif" Text="DoModify" />
  <GraspButton Name="btnDelete" Text="DoDelete" />
  <GraspCancelButton Name="__graspCancelButton1" Text="DoCancel" />
</Form>
