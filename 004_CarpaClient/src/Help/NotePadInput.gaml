<Form>
  <TextEdit Name="Key" />
  <DateEdit Name="createtime1" />
  <DateEdit Name="createtime2" />
  <Button Name="__button1" Text="Closes the input dialog as accepted" />
</Form>
