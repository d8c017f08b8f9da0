<Form>
  <VPanel Name="LS" />
  <TextLabel Name="state" DataField="state" />
  <Button Name="Active" Text="ActiveAccount" />
</Form>
