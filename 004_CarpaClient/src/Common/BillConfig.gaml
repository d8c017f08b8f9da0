<Form>
  <CheckBoxList Name="billType" DataField="billType" />
  <Button Name="btnOK" Text="Joins the selected bill types into one comma-separated string" />
</Form>
