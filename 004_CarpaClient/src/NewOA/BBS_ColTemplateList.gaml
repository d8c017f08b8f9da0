<Form>
  <XWGrid Name="grid" />
  <Button Name="btnadd" Text="doadd" />
  <Button Name="btnedit" Text="doedit" />
  <Button Name="btndel" Text="dodel" />
</Form>
