<Form>
  <TextEdit Name="usercode" />
  <TextEdit Name="fullname" />
  <TextEdit Name="entrycode" />
  <DropDownEdit Name="edproperty" />
  <Button Name="__button1" Text="doConfirm" />
</Form>
