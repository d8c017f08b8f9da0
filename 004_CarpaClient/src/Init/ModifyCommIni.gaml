<Form>
  <NumberEdit Name="Qty" />
  <NumberEdit Name="Price" />
  <NumberEdit Name="Total" />
  <NumberEdit Name="CostPrice" />
  <NumberEdit Name="CostTotal" />
  <GraspButton Name="Confirm" Text="Order of checks" />
  <CancelButton Name="Cancel" Text="On the two buttons" />
</Form>
