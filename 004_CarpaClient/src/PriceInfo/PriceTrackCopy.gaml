<Form>
  <XWSelectorEdit Name="stype" DataField="stype" />
  <XWSelectorEdit Name="Btype" />
  <XWSelectorEdit Name="stype1" />
  <XWGrid Name="Grid" />
  <Label Name="lab1" />
  <CheckBox Name="IsCoverBtype" />
  <Button Name="__button1" Text="doNewbtype" />
  <Button Name="__button2" Text="doDeletebtype" />
  <Button Name="__button3" Text="doCopy" />
</Form>
