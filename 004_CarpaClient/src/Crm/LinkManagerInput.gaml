<Form>
  <GraspTextEdit Name="name" DataField="name" />
  <GraspTextEdit Name="usercode" DataField="usercode" />
  <GraspDateEdit Name="birthday" DataField="birthday" />
  <GraspTextEdit Name="duty" DataField="duty" />
  <DropDownEdit Name="sex" DataField="sex" />
  <GraspTextEdit Name="diploma" DataField="diploma" />
  <GraspTextEdit Name="clientid" DataField="clientid" />
  <ButtonEdit Name="unitname" DataField="unitname" />
  <GraspTextEdit Name="department" />
  <GraspTextEdit Name="address" DataField="address" />
  <GraspTextEdit Name="postcode" />
  <GraspTextEdit Name="tel" DataField="tel" />
  <GraspTextEdit Name="mophone" />
  <GraspTextEdit Name="fax" />
  <GraspTextEdit Name="email" DataField="email" />
  <Label Name="createfullname" />
  <Label Name="createtime" />
  <GraspMemoEdit Name="comment" DataField="comment" />
  <XWGrid Name="MainGrid" />
  <GraspXWPrintButton Name="Print" />
  <ReportAction Name="PrintReport" />
  <GraspButton Name="ConfirmBtn" Text="Checks run in order name" />
</Form>
