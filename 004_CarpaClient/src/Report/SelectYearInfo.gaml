<Form>
  <XWGrid Name="Grid" />
  <GraspButton Name="Comfirm" Text="DoOkClick" />
  <GraspCancelButton Name="Cancel" />
</Form>
