<Form>
  <Label Name="PageTitle" />
  <VPanel Name="Panel" />
  <HPanel Name="ConfirmPanel" />
</Form>
