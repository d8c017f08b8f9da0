<Form>
  <Label Name="pageTitle" />
  <XWGrid Name="Grid" />
  <GraspButton Name="Select" Text="全选" />
  <GraspButton Name="Clear" Text="清空" />
  <GraspButton Name="BtnOk" Text="确认" />
  <GraspCancelButton Name="Cancel" Text="DoCancel" />
</Form>
