<Form>
  <Label Name="TitleLable" />
  <DropDownEdit Name="BillState" />
  <GraspDateEdit Name="Date" />
  <GraspXWSelectorEdit Name="Atype" />
  <GraspOkButton Name="__graspOkButton1" Text="DoOK" />
</Form>
