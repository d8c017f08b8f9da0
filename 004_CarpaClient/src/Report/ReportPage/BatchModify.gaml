<Form>
  <VPanel Name="ValuePanel" />
  <DropDownEdit Name="ColumnName" DataField="ColumnName" />
  <GraspTextEdit Name="Standard" DataField="Standard" />
  <GraspTextEdit Name="Model" />
  <GraspTextEdit Name="Area" DataField="Area" />
  <GraspNumberEdit Name="Usefullifeday" DataField="Usefullifeday" />
  <GraspXWSelectorEdit Name="ReplacePtype" />
  <GraspXWSelectorEdit Name="PPtype" />
  <GraspTextEdit Name="Comment" />
  <GraspXWSelectorEdit Name="Handlers" />
  <GraspXWSelectorEdit Name="AreaFullname" />
  <GraspNumberEdit Name="SettlementDate" />
  <GraspNumberEdit Name="BarterDate" />
  <GraspNumberEdit Name="BarterRate" />
  <GraspDropDownEdit Name="SuitPrice" />
  <VBlock Name="cbWeightp" />
  <CheckBox Name="cbWeight" />
  <Label Name="LabHint" />
  <GraspOkButton Name="__graspOkButton1" Text="DoOK" />
</Form>
