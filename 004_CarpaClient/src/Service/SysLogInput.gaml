<Form>
  <HiddenField Name="ifall" />
  <RadioButton Name="all" />
  <RadioButton Name="one" />
  <Button Name="btnOk" />
</Form>
