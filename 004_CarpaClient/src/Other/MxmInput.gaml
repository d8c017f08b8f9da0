<Form>
  <Label Name="PageTitle" />
  <HiddenField Name="limit" />
  <HiddenField Name="limittype" />
  <HiddenField Name="VchType" />
  <HiddenField Name="IsPrintPost" />
  <TextLabel Name="PFullName" />
  <TextLabel Name="Relation" />
  <TextLabel Name="BasicUnit" />
  <NumberEdit Name="HolQty" />
  <TextLabel Name="HolUnit" />
  <HPanel Name="GridPanle" />
  <GraspGrid Name="Grid" />
  <Label Name="PgQty" />
  <Label Name="Qty" />
  <GraspButton Name="BtnOK" Text="DoOK" />
</Form>
