<Form>
  <XWGrid Name="grid">
    <Column DataField="stypeid" />
  </XWGrid>
  <Button Name="btnadd" Text="doAdd" />
  <Button Name="btncopy" Text="doeplicate" />
  <Button Name="__button1" Text="doModify" />
  <Button Name="btndel" Text="doDel" />
</Form>
