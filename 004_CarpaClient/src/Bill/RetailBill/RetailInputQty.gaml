<Form>
  <NumberEdit Name="qty" DataField="qty" />
  <NumberEdit Name="pgqty" DataField="pgqty" />
  <GraspButton Name="Confirm" Text="确认" />
  <GraspCancelButton Name="CalBtn" />
</Form>
