<Form>
  <TextEdit Name="CorpID" />
  <TextEdit Name="AppID" />
  <TextEdit Name="CorpSecrect" />
  <TextEdit Name="ServerIP" />
  <Button Name="__button1" Text="保存" />
</Form>
