<Form>
  <HiddenField Name="filter" />
  <Label Name="tablename" />
  <Label Name="tabletext" />
  <XWGrid Name="grid" />
  <Label Name="ip" />
  <Button Name="__button1" Text="doConfirm" />
</Form>
