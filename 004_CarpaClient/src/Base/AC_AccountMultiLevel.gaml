<Form>
  <XWGrid Name="grid" />
  <Button Name="btnAddNew" Text="doAdd" />
  <Button Name="btnAddStypeNew" Text="doAddStype" />
  <HSpacer Name="hpaddstypenew" />
  <Button Name="btnHaveAll" Text="OnHaveAll" />
  <HSpacer Name="sphaveall" />
  <Button Name="btnDelete" Text="doDelete" />
  <Button Name="btnShow" Text="doShow" />
</Form>
