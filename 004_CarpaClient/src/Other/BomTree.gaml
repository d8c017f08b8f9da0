<Form>
  <Label Name="PageTitle" />
  <VPanel Name="Panel" />
  <HPanel Name="ConfirmPanel" />
  <TextEdit Name="BomName" DataField="BomName" />
  <GraspXWSelectorEdit Name="bomname" DataField="bomname" />
</Form>
