<Form>
  <Label Name="FormTitle" />
  <XWGrid Name="Grid" />
  <HPanel Name="BottomLeft" />
  <GraspCancelButton Name="Close" />
</Form>
