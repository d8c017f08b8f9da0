<Form>
  <XWGrid Name="grid" />
  <OkButton Name="okButton" Text="确认成本价" />
</Form>
