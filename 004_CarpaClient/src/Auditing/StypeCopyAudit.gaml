<Form>
  <Label Name="StypeAudit" />
  <XWSelectorEdit Name="stypefrom" />
  <XWSelectorEdit Name="stypeto" />
  <XWGrid Name="grid" />
  <Button Name="__button1" Text="doCopy" />
</Form>
