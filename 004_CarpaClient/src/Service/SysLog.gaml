<Form>
  <DropDownEdit Name="operators" />
  <Button Name="__button1" Text="Reloads the grid using the filter values currently on the form" />
  <XWGrid Name="grid" />
  <Button Name="btnDel" Text="doDelete" />
  <Button Name="btnEdit" Text="A selected row is required only as a gate" />
</Form>
