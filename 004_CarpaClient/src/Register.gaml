<Form>
  <TextEdit Name="ES1" />
  <TextEdit Name="ES2" />
  <TextEdit Name="ES3" />
  <TextEdit Name="ES4" />
  <Button Name="__button1" Text="获取序列号" />
  <Button Name="__button2" Text="Regstering" />
</Form>
