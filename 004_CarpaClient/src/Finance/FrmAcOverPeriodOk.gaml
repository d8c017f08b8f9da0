<Form>
  <TextLabel Name="lblMsg1" />
  <TextLabel Name="lblMsg2" />
  <HPanel Name="btnPanel" />
  <GraspButton Name="btnSetPeriod" Text="DoSetPeriod" />
  <GraspButton Name="btnOK" Text="DoOK" />
  <GraspButton Name="__graspButton1" Text="DoCancel" />
</Form>
