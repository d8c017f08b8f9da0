<Form>
  <Label Name="labletitle" />
  <TimeEdit Name="registstarttime" DataField="registstarttime" />
  <TimeEdit Name="registendtime" DataField="registendtime" />
  <DropDownEdit Name="LeaveReason" />
  <MemoEdit Name="registreason" />
  <Button Name="btnOk" Text="doConfirm" />
</Form>
