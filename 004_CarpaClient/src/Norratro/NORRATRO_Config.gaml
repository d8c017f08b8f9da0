<Form>
  <HPanel Name="dealbpanel" />
  <XWSelectorEdit Name="btypeid" />
  <HPanel Name="dealepanel" />
  <XWSelectorEdit Name="etypeid" />
  <Button Name="doConfirm" Text="doConfirm" />
</Form>
