<Form>
  <HiddenField Name="CardId" />
  <VPanel Name="TitlePanel" />
  <VPanel Name="CondPanel" />
  <ButtonEdit Name="Cardno" />
  <ButtonEdit Name="HolderName" />
  <GraspXWSelectorEdit Name="Etype" />
  <VPanel Name="DataPanel" />
  <GraspDateEdit Name="BeginDate" DataField="BeginDate" />
  <GraspDateEdit Name="EndDate" DataField="EndDate" />
  <CheckBox Name="SaveData" />
  <GraspButton Name="BtnReadCard" Text="DoReadCard" />
  <GraspOkButton Name="BtnOk" Text="DoOK" />
  <GraspCancelButton Name="__graspCancelButton1" Text="取消" />
</Form>
