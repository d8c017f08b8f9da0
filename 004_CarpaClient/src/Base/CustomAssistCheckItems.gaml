<Form>
  <Label Name="lblTitle" />
  <VBlock Name="ItemVBlock" />
  <XWGrid Name="ItemGrid" />
  <Button Name="btnAdd" Text="doAdd" />
  <Button Name="btnEdit" Text="doEdit" />
  <Button Name="btnDeleted" Text="doDeleted" />
  <VBlock Name="DetailsVBlock" />
  <XWGrid Name="DetailsGrid" />
  <Button Name="btnDetailsAdd" Text="doDetailsAdd" />
  <Button Name="btnDetailsCopyAdd" Text="doDetailsCopyAdd" />
  <Button Name="btnDetailsEdit" Text="doDetailsEdit" />
  <Button Name="btnDetailsSort" Text="doDetailsSort" />
  <Button Name="btnDetailsDeleted" Text="doDetailsDeleted" />
</Form>
