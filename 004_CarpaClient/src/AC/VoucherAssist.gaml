<Form>
  <Label Name="titleLab" />
  <GraspXWSelectorEdit Name="Btype" />
  <GraspXWSelectorEdit Name="Dtype" />
  <GraspXWSelectorEdit Name="Etype" />
  <GraspXWSelectorEdit Name="Stype" />
  <HPanel Name="TicketPan" />
  <GraspTextEdit Name="Ticket" />
  <GraspDateEdit Name="TicketDate" DataField="TicketDate" />
  <GraspOkButton Name="Okbtn" Text="DoOK" />
</Form>
