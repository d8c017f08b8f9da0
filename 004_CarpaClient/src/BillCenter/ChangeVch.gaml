<Form>
  <TextEdit Name="SourceVchType" />
  <XWSelectorEdit Name="sVtype" />
  <Button Name="__button1" Text="doOk" />
</Form>
