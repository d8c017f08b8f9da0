<Form>
  <GraspTextEdit Name="UserName" />
  <GraspTextEdit Name="AppID" />
  <GraspTextEdit Name="AppSecret" />
  <GraspTextEdit Name="EncodingAESKey" />
  <GraspDropDownEdit Name="VipCardType" />
  <GraspButton Name="UpdateFile" Text="DoUpdateFile" />
  <GraspButton Name="Ok" Text="DoOK" />
  <GraspCancelButton Name="Cancel" />
  <GraspButton Name="Help" Text="DoHelp" />
</Form>
