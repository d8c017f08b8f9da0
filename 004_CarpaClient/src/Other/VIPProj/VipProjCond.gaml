<Form>
  <HiddenField Name="CardId" />
  <VPanel Name="TitlePanel" />
  <VPanel Name="CondPanel" />
  <ButtonEdit Name="Cardno" />
  <ButtonEdit Name="HolderName" />
  <GraspTextEdit Name="Phone" />
  <GraspDropDownEdit Name="VipCardType" />
  <GraspXWSelectorEdit Name="Ptype" />
  <GraspOkButton Name="BtnOk" Text="确定按钮处理" />
  <GraspCancelButton Name="__graspCancelButton1" Text="取消" />
</Form>
