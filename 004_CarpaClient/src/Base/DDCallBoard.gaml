<Form>
  <XWGrid Name="EtypeGrid" />
  <GraspMemoEdit Name="Messages" />
  <Label Name="Notice" />
  <GraspButton Name="BtnSend" Text="BtnSend_Click" />
  <GraspButton Name="BtnSendHistory" Text="BtnSendHistory_Click" />
</Form>
