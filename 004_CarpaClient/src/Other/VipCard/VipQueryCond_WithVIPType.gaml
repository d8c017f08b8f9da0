<Form>
  <HiddenField Name="CardId" />
  <VPanel Name="TitlePanel" />
  <VPanel Name="CondPanel" />
  <ButtonEdit Name="Cardno" />
  <ButtonEdit Name="HolderName" />
  <GraspTextEdit Name="Phone" />
  <GraspDropDownEdit Name="VipCardType" />
  <GraspButton Name="BtnReadCard" Text="DoReadCard" />
  <GraspOkButton Name="BtnOk" Text="DoOK" />
  <GraspCancelButton Name="__graspCancelButton1" Text="DoCancle" />
</Form>
