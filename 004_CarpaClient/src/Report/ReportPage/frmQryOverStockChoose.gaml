<Form>
  <VPanel Name="BaseTypePanel" />
  <GraspXWSelectorEdit Name="Ktype" />
  <GraspDateEdit Name="EndDate" />
  <DropDownEdit Name="Backlog" />
  <NumberEdit Name="BaseValue" />
  <GraspOkButton Name="__graspOkButton1" Text="DoOK" />
</Form>
