<Form>
  <CheckBoxList Name="BillType" />
</Form>
