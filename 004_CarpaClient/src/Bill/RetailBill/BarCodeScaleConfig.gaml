<Form>
  <HiddenField Name="BarPosType" />
  <HiddenField Name="SaleTotal" />
  <HiddenField Name="PtypeWeight" />
  <NumberEdit Name="IdentCode" />
  <DropDownEdit Name="FirstMode" />
  <SpinEdit Name="FirstItem" />
  <DropDownEdit Name="SecondMode" />
  <SpinEdit Name="SecondItem" />
  <GraspButton Name="__graspButton1" Text="DoSave" />
  <GraspCancelButton Name="btnCancel" />
</Form>
