<Form>
  <VPanel Name="PanelTop" />
  <HPanel Name="custom1Panel" />
  <HPanel Name="custom2Panel" />
  <VPanel Name="PanelBottom" />
  <HPanel Name="PanelButton" />
  <GraspTextEdit Name="FullName" DataField="FullName" />
  <GraspTextEdit Name="PyCode" DataField="PyCode" />
  <NumberEdit Name="Field1" DataField="Field1" />
  <NumberEdit Name="Field2" DataField="Field2" />
  <Control Name="UserCode" />
</Form>
