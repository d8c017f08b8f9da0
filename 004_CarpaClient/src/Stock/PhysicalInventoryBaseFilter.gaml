<Form>
  <TextEdit Name="txtUserCode" />
  <TextEdit Name="txtFullName" />
  <TextEdit Name="txtStandard" />
  <TextEdit Name="txtType" />
  <TextEdit Name="txtEntryCode" />
  <Button Name="__button1" Text="Closes the dialog through the form's Ok path so whoever opened it gets the filter" />
</Form>
