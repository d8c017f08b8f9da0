<Form>
  <TextEdit Name="txtDogNo" />
  <TextEdit Name="txtRegisterCode" />
  <TextEdit Name="txtDogStatus" />
  <Button Name="__button1" Text="doQuery" />
</Form>
