<Form>
  <Label Name="sysHint" />
  <Label Name="hourHint" />
  <Button Name="btnCancel" Text="doCancel" />
</Form>
