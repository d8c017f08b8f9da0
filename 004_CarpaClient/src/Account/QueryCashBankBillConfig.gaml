<Form>
  <CheckBoxList Name="billType1" />
  <CheckBoxList Name="billType2" />
  <Button Name="btnOK" Text='Joins the ids picked in both selectors into one comma-separated "billType" page' />
</Form>
