<Form>
  <DropDownEdit Name="billtype" />
</Form>
