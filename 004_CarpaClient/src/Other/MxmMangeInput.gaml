<Form>
  <Label Name="PageTitle" />
  <HiddenField Name="limit" />
  <HiddenField Name="limittype" />
  <HiddenField Name="VchType" />
  <HiddenField Name="IsPrintPost" />
  <TextLabel Name="PFullName" />
  <TextLabel Name="Ktype" />
  <TextLabel Name="BasicUnit" />
  <HPanel Name="MxmPanel" />
  <GraspNumberEdit Name="Mxm" />
  <TextLabel Name="HolUnit" />
  <TextLabel Name="Relation" />
  <HPanel Name="GridPanle" />
  <GraspGrid Name="Grid">
    <Column DataField="pgqty" />
    <Column DataField="qty" />
  </GraspGrid>
  <GraspButton Name="DisAllot" Text="DoDisAllot" />
  <GraspButton Name="BtnDelete" Text="DoRowDelete" />
  <GraspButton Name="BtnOK" Text="DoOK" />
  <GraspCancelButton Name="BtnCancel" Text="BtnCancel_KeyDown" />
</Form>
