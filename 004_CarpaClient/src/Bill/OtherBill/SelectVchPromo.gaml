<Form>
  <XWGrid Name="Grid" />
  <GraspButton Name="Selcet" Text="DoSelcetClick" />
  <GraspCancelButton Name="Close" />
</Form>
