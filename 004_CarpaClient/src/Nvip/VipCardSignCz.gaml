<Form>
  <TextLabel Name="czqje" />
  <TextLabel Name="czhje" />
  <NumberEdit Name="je" DataField="je" />
  <XWSelectorEdit Name="atypeFullName" />
  <TextEdit Name="bz" />
  <Button Name="__button1" Text="保存并打印" />
  <Button Name="__button2" Text="保存" />
  <Button Name="btnSavePrint" />
</Form>
