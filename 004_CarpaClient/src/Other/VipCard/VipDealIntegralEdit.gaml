<Form>
  <HiddenField Name="CardId" />
  <HiddenField Name="PageStatus" />
  <TextEdit Name="Cardno" />
  <TextEdit Name="CardTypeName" />
  <TextEdit Name="HolderName" />
  <TextEdit Name="HolderID" />
  <TextEdit Name="HolderTel" />
  <NumberEdit Name="NowIntegralQty" />
  <NumberEdit Name="CanUsed" />
  <Image Name="ImagePhoto" />
  <NumberEdit Name="DealIntegral" />
  <DropDownEdit Name="DealWhat" />
  <GraspOkButton Name="__graspOkButton1" Text="“确认修改”按钮点击后触发此动作" />
  <GraspCancelButton Name="__graspCancelButton1" Text="DoCancle" />
</Form>
