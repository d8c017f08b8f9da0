<Form>
  <Label Name="Head" />
  <XWGrid Name="VipCardGrid" />
  <GraspButton Name="Confirm" Text="确认" />
  <GraspCancelButton Name="Exit" />
</Form>
