<Form>
  <Label Name="NetValue" />
  <Label Name="TotalValue" />
  <Button Name="Ignore" Text="continueProc" />
</Form>
