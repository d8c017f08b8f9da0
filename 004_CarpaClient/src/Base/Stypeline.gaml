<Form>
  <HiddenField Name="enableEdit" />
  <HiddenField Name="parid" />
  <XWGrid Name="grid" />
  <HSpacer Name="printPannel" />
  <Button Name="btnView" Text="doView" />
  <Button Name="btnEdit" Text="doEdit" />
  <Button Name="btnDelete" Text="doDelete" />
</Form>
