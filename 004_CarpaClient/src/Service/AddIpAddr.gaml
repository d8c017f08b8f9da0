<Form>
  <HiddenField Name="etypeID" DataField="etypeID" />
  <NumberEdit Name="i1" />
  <NumberEdit Name="i2" />
  <NumberEdit Name="i3" />
  <NumberEdit Name="i4" />
  <NumberEdit Name="i5" />
  <Button Name="__button1" Text="save" />
</Form>
