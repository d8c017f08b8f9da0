<Form>
  <XWGrid Name="BarcodeGrid" />
  <GraspButton Name="Delete" Text="DoDeleteClick" />
  <GraspButton Name="Confirm" Text='按"确认"键' />
</Form>
