<Form>
  <TextEdit Name="Serial" />
  <TextEdit Name="PtypeCode" />
  <TextEdit Name="PtypeName" />
  <Button Name="__button1" Text="BtnOk" />
</Form>
