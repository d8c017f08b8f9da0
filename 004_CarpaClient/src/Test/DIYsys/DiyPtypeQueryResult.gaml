<Form>
  <HiddenField Name="enableEdit" />
  <HiddenField Name="parid" />
  <XWGrid Name="grid" />
  <Button Name="btnView" Text="doView" />
</Form>
