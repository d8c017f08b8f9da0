<Form>
  <VPanel Name="LL" />
  <Label Name="Driver1" />
  <VPanel Name="LS" />
  <Label Name="Driver2" />
  <Label Name="Hint" />
  <TextLabel Name="MAC" />
  <TextLabel Name="Disk" />
</Form>
