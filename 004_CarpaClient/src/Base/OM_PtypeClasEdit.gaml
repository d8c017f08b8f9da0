<Form>
  <TextEdit Name="edUserCode" />
  <TextEdit Name="edFullName" />
  <Button Name="btnOk" Text='The "controltype" page parameter picks update when it is "edit"' />
  <HSpacer Name="hsp" />
</Form>
