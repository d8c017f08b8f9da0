<Form>
  <TextEdit Name="edUserCode" />
  <TextEdit Name="edFullName" />
  <VPanel Name="vpCostom" />
  <Button Name="btnOk" Text="doOk" />
</Form>
